using UnityEngine;

public class EditBlockContainer : MonoBehaviour {
	
	// Called on Block1
	public void OnBlock1(){
		StaticVar.objType = "Block1";
		Marker.markerX = 4.2F;
		Marker.markerZ = -15.1F;
	}
	
	// Called on Block2
	public void OnBlock2(){
		StaticVar.objType = "Block2";
		Marker.markerX = 6.2F;
		Marker.markerZ = -15.1F;
	}
	
	// Called on Block3
	public void OnBlock3(){
		StaticVar.objType = "Block3";
		Marker.markerX = 8.1F;
		Marker.markerZ = -15.1F;
	}
	
	// Called on Block4
	public void OnBlock4(){
		StaticVar.objType = "Block4";
		Marker.markerX = 10;
		Marker.markerZ = -15.1F;
	}
	
	// Called on Block5
	public void OnBlock5(){
		StaticVar.objType = "Block5";
		Marker.markerX = 11.9F;
		Marker.markerZ = -15.1F;
	}
	
	// Called on Block6
	public void OnBlock6(){
		StaticVar.objType = "Block6";
		Marker.markerX = 6.2F;
		Marker.markerZ = -18.5F;
	}
	
	// Called on Block7
	public void OnBlock7(){
		StaticVar.objType = "Block7";
		Marker.markerX = 4.2F;
		Marker.markerZ = -16.8F;
	}
	
	// Called on Block8
	public void OnBlock8(){
		StaticVar.objType = "Block8";
		Marker.markerX = 6.2F;
		Marker.markerZ = -16.8F;
	}
	
	// Called on Block9
	public void OnBlock9(){
		StaticVar.objType = "Block9";
		Marker.markerX = 8.1F;
		Marker.markerZ = -16.8F;
	}
	
	// Called on Blocka
	public void OnBlocka(){
		StaticVar.objType = "Blocka";
		Marker.markerX = 10;
		Marker.markerZ = -16.8F;
	}
	
	// Called on Blockb
	public void OnBlockb(){
		StaticVar.objType = "Blockb";
		Marker.markerX = 11.9F;
		Marker.markerZ = -16.8F;
	}
	
	// Called on Blockc
	public void OnBlockc(){
		StaticVar.objType = "Blockc";
		Marker.markerX = 8.1F;
		Marker.markerZ = -18.5F;
	}
	
	// Called on Blockd
	public void OnBlockd(){
		StaticVar.objType = "Blockd";
		Marker.markerX = 4.2F;
		Marker.markerZ = -18.5F;
	}
	
	// Called on Blocke
	public void OnBlocke(){
		StaticVar.objType = "Blocke";
		Marker.markerX = 10;
		Marker.markerZ = -18.5F;
	}
	
	// Called on Blockf
	public void OnBlockf(){
		StaticVar.objType = "Blockf";
		Marker.markerX = 11.9F;
		Marker.markerZ = -18.5F;
	}
}
