/*
 * Changes the gap between the characters of a UI Text on the same object by moving each glyph's
 * vertices sideways after the mesh is built. The spacing setter marks the graphic's vertices
 * dirty, so the mesh is rebuilt and ModifyMesh runs again. ModifyMesh reads the triangle stream
 * and treats each run of six vertices as one character in text order. It shifts each character on
 * a line by a multiple of a spacing step, balanced according to the text's horizontal alignment.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/_LetterSpacing")]
public class LetterSpacing : BaseMeshEffect
{
	[SerializeField] private float m_spacing = 0f;

	protected LetterSpacing() { }

	public float spacing { get { return m_spacing; } set { if (m_spacing == value) return; m_spacing = value; if (graphic != null) graphic.SetVerticesDirty(); } }
	public override void ModifyMesh (VertexHelper vertexHelper)
	{

		if (!IsActive ())
			return;

		List<UIVertex> _vList = new List<UIVertex>();
		vertexHelper.GetUIVertexStream (_vList);
		Text _t = this.GetComponent<Text>();
		if (_t == null)
		{
			Debug.LogWarning("LetterSpacing: Missing Text component");
			return;
		}
		// Splitting on newline drops the newline characters, so the character index counts only
		// each line's own characters and runs on from one line to the next.
		string[] _l = _t.text.Split(new char[]{'\n'});

		// Spacing is a percentage of font size: spacing 10 with fontSize 20 gives a step of 2
		// units per character.
		float _v = (spacing * _t.fontSize) / 100f;

		//TextAnchorで左中右を指定できるのでそれを取得
		float _mt = 0;
		switch (_t.alignment)
		{
		case TextAnchor.UpperLeft:
		case TextAnchor.MiddleLeft:
		case TextAnchor.LowerLeft:
			_mt = 0;
			break;
		case TextAnchor.UpperCenter:
		case TextAnchor.MiddleCenter:
		case TextAnchor.LowerCenter:
			_mt = 0.5f;
			break;
		case TextAnchor.UpperRight:
		case TextAnchor.MiddleRight:
		case TextAnchor.LowerRight:
			_mt = 1f;
			break;
		}

		float _apw = 0;
		int _cid = 0;
		for (int i = 0; i < _l.Length; i++) 
		{
			string _ts = _l[i];
			// Pulls the line back by the alignment's share of its added width. A centred line of 5
			// characters with step 2 gets _ad = 2*0.5*4 = 4, so its offsets run -4, -2, 0, 2, 4.
			float _ad = _v * _mt * (_ts.Length-1);
			for (int j = 0; j < _ts.Length; j++)
			{

				int _vi0 = _cid*6;
				int _vi1 = _cid*6+1;
				int _vi2 = _cid*6+2;
				int _vi3 = _cid*6+3;
				int _vi4 = _cid*6+4;
				int _vi5 = _cid*6+5;
				// If the stream holds fewer vertices than the counted characters need, the method
				// returns before handing the shifted list back.
				if(_vi5 > _vList.Count-1)
					return;
				UIVertex _vt0 = _vList[_vi0];
				UIVertex _vt1 = _vList[_vi1];
				UIVertex _vt2 = _vList[_vi2];
				UIVertex _vt3 = _vList[_vi3];
				UIVertex _vt4 = _vList[_vi4];
				UIVertex _vt5 = _vList[_vi5];

				var _of = Vector3.right * (_v*j - _ad);

				_vt0.position += _of;
				_vt1.position += _of;
				_vt2.position += _of;
				_vt3.position += _of;
				_vt4.position += _of;
				_vt5.position += _of;

				_vList[_vi0] = _vt0;
				_vList[_vi1] = _vt1;
				_vList[_vi2] = _vt2;
				_vList[_vi3] = _vt3;
				_vList[_vi4] = _vt4;
				_vList[_vi5] = _vt5;
				_cid ++;
			}
		}
		vertexHelper.AddUIVertexTriangleStream(_vList);
	}
}
