/*
 * Each time the object is enabled, it picks one random index. It then applies the texture loaded
 * from Resources for that index and the rim color for that index to this renderer's material. A
 * missing texture or shader property is skipped.
 */
using UnityEngine;

public class JinxHomeJokerController : MonoBehaviour
{
	[SerializeField]
	private Renderer m_render;
	private Material m_mat;

	/// <summary>
	/// This array and MonsterTXNames are read with the same index, and the random range comes from
	/// this array's length, so both must stay the same length.
	/// </summary>
	private Color[] MonsterRimColors = new Color[] { new Color32(255, 144, 103, 255), new Color32(255, 171, 0, 255), new Color32(146, 255, 215, 255), new Color32(255, 144, 238, 255), new Color32(255, 186, 133, 255), new Color32(255, 202, 122, 255), new Color32(214, 120, 255, 255), new Color32(255, 176, 135, 255), new Color32(133, 245, 255, 255), new Color32(227, 227, 227, 255), new Color32(131, 189, 255, 255), new Color32(255, 0, 0, 255) };//12
	private string fmtTexture_monsterm12 = "SceneBg/monster/M_t_{0}";
	private string[] MonsterTXNames = new string[] { "hong", "senlin", "lv", "weilai", "fugu", "lv", "weilai", "yongchi", "chuyin", "bai", "dianyin", "last" };//12

	void Start ()
	{
		m_mat = m_render.material;
	}

	void OnEnable()
	{
		// Renderer.material gives this renderer its own material instance, so the changes don't
		// touch the shared asset. It is read here because OnEnable runs before Start.
		m_mat = m_render.material;
		int index = UnityEngine.Random.Range(0, MonsterRimColors.Length);
		string resourceName = string.Format(fmtTexture_monsterm12, MonsterTXNames[index]);
		Texture texture = Resources.Load<Texture>(resourceName);
		ChangeMonsterTexture(texture);
		ChangeMonsterRim(MonsterRimColors[index]);
	}

	void ChangeMonsterTexture (Texture texture)
	{
		if (m_mat != null && texture != null)
		{
			SetTexture(m_mat, texture);
		}
	}

	void ChangeMonsterRim (Color Rim)
	{
		if(m_mat != null)
		{
			SetMaterialRimColor (m_mat, Rim);
		}
	}

	void SetMaterialRimColor (Material mat, Color curColor)
	{
		if (mat != null && mat.HasProperty ("_RimColor")) {
			mat.SetColor ("_RimColor", curColor);
		}
	}

	private void SetTexture (Material mat, Texture texture) {
		if (mat != null && mat.HasProperty ("_MainTex")) {
			mat.SetTexture ("_MainTex", texture);
		}
	}
}
