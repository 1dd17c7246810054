/*
 * Fills a gift slot using data from the gift service. InitItem swaps the parent's name background
 * when the background index is 1. When the gift id starts with "w", it takes a weapon model from
 * the object pool, parents it under this object's first grandchild, resets its transform, raises
 * its render order and rescales its particles.
 */
using UnityEngine;

public class GiftGoods : MonoBehaviour 
{

    public GiftGoods()
	{
	
	}
	/// <summary>
	/// Sets the named layer on this transform and every descendant, depth first.
	/// </summary>
	void ChangeLayersRecursively(Transform trans,string name)
	{
		trans.gameObject.layer = LayerMask.NameToLayer(name);
		foreach (Transform child in trans)  
		{  
			ChangeLayersRecursively(child,name);  
		}
	}

	public void InitItem()
	{
		Transform tr = transform;
		GameObject go = null;
		JinxGiftServiceImpl jg = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGiftService() as JinxGiftServiceImpl;
		if(jg.gift1.Substring(0,1).Equals("w"))
		{
			go = ObjectPool.DefaultObjectPool.GetObjectFromPool("Weapon/"+jg.gift1.ToUpper() , null, null);
		}
		if(jg.bgidx == 1)
		{
		Texture itemTexture = Resources.Load("juese_bg_mingzi") as Texture;
		// Relies on fixed indices: the parent's fifth child must hold a UITexture.
		UITexture FontBgTexture=tr.transform.parent.GetChild(4).GetComponent<UITexture>();
				Destroy(FontBgTexture.mainTexture);
				FontBgTexture.mainTexture = itemTexture;
				Debug.Log("=================>");
		}
		if(go == null)
			return;
		go.transform.parent = tr.GetChild(0).GetChild(0);
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(1f,1f,1f);
		Renderer[] re = go.GetComponentsInChildren<Renderer>();
		foreach (Renderer rend in re) 
		{
			rend.material.renderQueue = 4100;
		}
		// The pooled weapon must have Renderers at child paths 2/1/0 and 2/1/1.
		go.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<Renderer>().sortingOrder = 100;
		go.transform.GetChild(2).GetChild(1).GetChild(1).GetComponent<Renderer>().sortingOrder = 100;

		MyParticleScale[] particleScleArr = go.transform.GetComponentsInChildren<MyParticleScale>();
		if(particleScleArr.Length > 0){
			foreach(MyParticleScale item in particleScleArr){
				item.SetParticleScale();
			}
		}
     }
}
