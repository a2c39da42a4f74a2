/*
 * A cube in a parkour lane: InitInfo places it at an offset proportional to its index and sets up
 * its sprite and text, and a hidden cube stays lowered and transparent until ItemRiseFun tweens it
 * into place. Once initialized, Update checks every other frame during play and drives the owning
 * role, making it jump before an empty cube that follows a solid one and stopping it near the cube
 * two before its target.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Parkour_cubeItem : MonoBehaviour {
	private int _lineNum;
	private int _index;
	private bool _isEmptyCube;
	private Transform _centerPosTrans;
	private TextMesh _numText;
	private SpriteRenderer _sprite;
	private Parkour_Role parkourRole;
	private bool isInit = false;

	private float distance;//检测和当前角色的距离

	public int LineNum
	{
		get { return _lineNum; }
	}
	public int Index
	{
		get { return _index; }
	}
	public Transform CenterPosTrans
	{
		get { return _centerPosTrans; }
	}
	public TextMesh NumText
	{
		get { return _numText; }
		set{ _numText = value; }
	}
	public bool IsEmptyCube{
		get { return _isEmptyCube; }
	}
		

	public void InitInfo(int lineNum, int indexNum, bool _isShow, string _strText = "", Parkour_Role _parkourRole = null, bool _isEmpty = false) {

        _lineNum = lineNum;
        _index = indexNum;
        _isEmptyCube = _isEmpty;
        parkourRole = _parkourRole;
		transform.Find ("ID/Line").name = lineNum.ToString();
		transform.Find ("ID/Index").name = indexNum.ToString();
		_centerPosTrans = transform.Find ("CenterPos");
		_numText = transform.Find ("NumText").GetComponent<TextMesh> ();
		_sprite = transform.Find ("ShowSprite").GetComponent<SpriteRenderer> ();
        // A negative order makes later cubes draw behind earlier ones, e.g. index 4 gives -4.
        _sprite.sortingOrder = indexNum * -1;
		_sprite.transform.gameObject.SetActive (!_isEmptyCube);
        _numText.transform.localEulerAngles = Vector3.zero;
        // Indices 0, 1 and 2 are always shown, whatever the caller passed.
        if (indexNum < 3)
        {
            _isShow = true;
        }
		_sprite.enabled = _isShow;
		if (!_isShow)
		{
			// A zero-length fade sets alpha to 0 at once, so ItemRiseFun's fade to 1 starts from
			// transparent.
			_sprite.DOFade(0,0);
		}
        
		if (_parkourRole.Hero.hero_Type == HeroType.Player&& !string.IsNullOrEmpty(_strText))
        {
            _numText.text = ReplaceSpecialCharacters(_strText);
			// A "?" shows in red; other text takes the unused color until the cube rises.
			if (_numText.text == "?") {
				_numText.color = Color.red;
			} else {
				_numText.color = SingleFramework<ParkourLoadSceneData>.Instance.NowUnUsedQuestionColor;
			}

        }

        // Index 3 sits at 3 × intervalBetweenCubeV3; a hidden cube is also lowered by
        // distanceRiseY, which ItemRiseFun moves back.
        transform.localPosition = Vector3.zero + ParkourGlobalData.intervalBetweenCubeV3 * indexNum;
		if(!_isShow)
		transform.localPosition-= new Vector3(0,ParkourGlobalData.distanceRiseY,0);
		isInit = true;

	}

    string ReplaceSpecialCharacters(string _str)
    {
        
        if (_str.Contains("%")) {
            _str = _str.Replace("%", "...");
            // Text containing "%" is also tilted 9 degrees about z.
            _numText.transform.localEulerAngles = new Vector3 (0, 0, 9);
        }
        return _str;
    }

	public void ItemRiseFun()
	{
		_sprite.enabled = true;
		_sprite.DOFade(1,0.09f);
		// Only once the move ends does non-empty text take the used color.
		transform.DOLocalMove(Vector3.zero + ParkourGlobalData.intervalBetweenCubeV3*_index,0.1f).OnComplete(() => {
			if(!string.IsNullOrEmpty(_numText.text))
			{
				_numText.color = SingleFramework<ParkourLoadSceneData>.Instance.NowUsedQuestionColor;
			}
		});
	}

	private void Update() {

		if (!isInit) {
			return;
		}
		//隔1帧检测距离
		if (Time.frameCount%2==0 && ParkourGlobalData.nowGameState == GameStateType.Playing) {

			//步跳
			if (_isEmptyCube && parkourRole.RoleState == RoleStateType.run && _index - 1 >= 0 && !parkourRole.List_cubeItem [_index - 1]._isEmptyCube) {
				// Jumps only while the role is still left of the center and within 1 unit.
				if (parkourRole.transform.position.x < _centerPosTrans.position.x) {
					distance = Vector3.Distance (_centerPosTrans.position, parkourRole.transform.position);
					if (distance < 1) {
						parkourRole.ChangeState (RoleStateType.jump);
						parkourRole.RoleJump (_index);
					}
				}
			}

			//停止奔跑
			if (parkourRole.RoleState == RoleStateType.run && !parkourRole.IsCompleteAllQuestion && _index ==parkourRole.RoleTarCubeIndex-2 && parkourRole.RunSpeed >parkourRole.Hero.hero_attribute.hero_defaultSpeed+0.1f ) {
				// The stop fires at cube RoleTarCubeIndex - 2, e.g. cube 5 for target 7.
				distance = Vector3.Distance (_centerPosTrans.position, parkourRole.transform.position);
				if (distance < 0.35f) {
					parkourRole.ChangeState (RoleStateType.stopRun);
				}
			}
		}
	}
}
