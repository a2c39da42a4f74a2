/*
 * Sets the scroll and multiplier floats on an Image's material, applying the serialized values on
 * Start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 冰封特效设置
/// </summary>
public class LC_SetFlowMaterial : MonoBehaviour {

	[SerializeField]
	float ScrollXMain;
	[SerializeField]
	float Mutiply;
    private Image m_selfImage;

    void Start()
	{
		m_selfImage = base.gameObject.GetComponent<Image>();

		SetDefualMaterial();
	}

	public void SetDefualMaterial()
	{
		SetMaterial(ScrollXMain, Mutiply);
	}

	public void SetMaterial(float _ScrollXMain, float _Mutiply)
	{
		if(m_selfImage.material != null)
		{
			// A copy is edited so the shared material is left untouched. An Image with no material
			// is left as is.
			Material       newMaterial = new Material(m_selfImage.material);
			newMaterial.SetFloat("_ScrollXMain", _ScrollXMain);
			newMaterial.SetFloat("_Mutiply", _Mutiply);

			m_selfImage.material = newMaterial;
		}
	}
}
