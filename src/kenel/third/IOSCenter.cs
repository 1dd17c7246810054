/*
 * A GameCenter subclass whose init and sign-out hooks do nothing.
 */
#define ENABLE_NATIVE_CODE
using LitJson;
using UnityEngine;

namespace kenel.third
{
	public class IOSCenter : GameCenter
	{
		override protected void OnInit()
		{
		}
		


		
		override protected void OnSignOut()
		{

		}

	}


}
