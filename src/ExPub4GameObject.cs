/*
 * Static helpers for Unity objects: reparent a transform and optionally reset its local pose, set
 * a box collider's center and size, and show a character model by id. The isCombine flag chooses
 * between a shared single-model instance and a model compounder.
 */
using UnityEngine;

using ExSpace4Charactors;

public static class  ExPub4GameObject{


	public static void parentTrsf(GameObject gobj,GameObject gobjParent , bool isLocal = true){
		Transform trsf = gobj.transform;
		Transform trsfParent = null;
		// A null gobjParent leaves trsfParent null, which detaches the object to the scene root.
		if(gobjParent != null)
			trsfParent = gobjParent.transform;
		parentTrsf(trsf,trsfParent,isLocal);
	}

	public static void parentTrsf(Transform trsf,Transform trsfParent , bool isLocal = true){
		trsf.parent = trsfParent;
		// With isLocal false, the parent assignment keeps the object's world pose.
		if(isLocal){
			trsf.localPosition = Vector3.zero;
			trsf.localEulerAngles = Vector3.zero;
			trsf.localScale = Vector3.one;
		}
	
	}	

	public static void setBoxCollider(BoxCollider boxCol,Vector3 center,Vector3 size){
			boxCol.center = center;
			boxCol.size = size;
	}



	public static void ShowModel(Transform trsf ,int id, bool isCombine = false){
		if (isCombine) {
			JinxSingleModel.sharedInstance.ShowModel(trsf ,id,false);
		} else {
			JinxModeCompounder.sharedModeCompounder().ChangeCharacter(id,trsf,false);
		}
	}

	public static void ShowModelInResult(Transform trsf ,int id,Vector3 locPos,Vector3 locScale , bool isCombine = false){
		if (isCombine) {
			// This branch passes no id, so id only affects the compounder path.
			JinxSingleModel.sharedInstance.VwInResultPage (trsf ,locPos,locScale);
		} else {
			JinxModeCompounder.sharedModeCompounder().VwInResultPage (trsf ,id, locPos,locScale);
		}
	}




}
