/*
 * Unity singleton with iOS promotion calls (Init, PreloadMIX, ShowMIX, DimissMIX). Each of these
 * calls only writes its own name to the Unity debug log and returns.
 */
using UnityEngine;
using Octopus.Common;
namespace Octopus.IOS.Promotion
{
    public class ZhiYouHuiIOS : OctopusSingleton<ZhiYouHuiIOS>
	{
		public ZhiYouHuiIOS ()
		{
		}
		void Start () {
		}
		void Update () {

		}
		
		public void Init(){

			Debug.Log ("ZhiYouHuiIOS:Init");

   
		}
		public void Init(string appId){
			Debug.Log ("ZhiYouHuiIOS:Init");
        
		}
		public void PreloadMIX(string placeName){
			Debug.Log ("ZhiYouHuiIOS:PreloadMIX");
		
		}
		public void ShowMIX(string placeName){

			Debug.Log ("ZhiYouHuiIOS:ShowMIX");
		}

		public void DimissMIX(){

			Debug.Log ("ZhiYouHuiIOS:DimissMIX");
		}
	}
}
