/*
 * Shows each logo in turn in the attached GUITexture, then disables itself and broadcasts
 * finishEvent; with no logos, it finishes straight away in Start. Update applies nextLogo once,
 * sizes it and starts FadeInOut. The coroutine fades the logo in, holds it 0.2 seconds, fades it
 * out, then advances currID and sets the next logo. Update finishes when currID passes the last
 * logo.
 */
using UnityEngine;
using System.Collections;

public class SplashImage : MonoBehaviour
{
	//图片序列
	public Texture[] logos;

	public SS.EventArray finishEvent;

	private int currID;

	Texture nextLogo = null;

	// Use this for initialization
	void Start ()
	{
		if (logos == null || logos.Length <= 0) {
			Finish ();
			return;
		}

		currID = 0;
		nextLogo = logos[currID];
	}

	void Update()
	{
		//gui设置贴图
		if (nextLogo != null && guiTexture != null)
		{
			guiTexture.texture = nextLogo;
		//-------------------------------------------------------
		//计算图片的最佳像素大小，不过考虑到i phones可能变形的问题，所以不进行纵横比适应
		
			float ratio	= (float)nextLogo.height/(float)nextLogo.width;
			// Fits the logo to half the screen height, keeping its aspect ratio; if that is too
			// wide, it uses half the screen width instead. A 800×400 logo on a 1024×768 screen
			// gives 384 high and 768 wide.
			float height = Screen.height*0.5f;
			float width	= height/ratio;
			
			if (width > Screen.width) 
			{
				width = Screen.width*0.5f;
				height = width*ratio;
			}
			
			// The negative offsets centre the rect on the GUITexture's position.
			Rect rect = new Rect(width*-0.5f,height*-0.5f,width,height);
			guiTexture.pixelInset = rect;
		//------------------------------------------------
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, 0);	
			// Clearing nextLogo makes each logo apply and start its fade only once.
			nextLogo = null;
			StartCoroutine("FadeInOut", 1);
		}

		//检查图片是否播放完毕
		if (guiTexture == null || logos == null || currID >= logos.Length) {
			Finish();
		}
	}

	void Finish ()
	{
		// Disabling stops Update, so finishEvent is broadcast only once from there.
		enabled = false;
		finishEvent.Broadcast(this);
	}

	//协同动画
	IEnumerator FadeInOut(float fadeInTime = 0.1f) 
	{
		//淡入阶段
		
		if (guiTexture != null) 
		{
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, 0 );
		
			while(guiTexture.color.a<1.0f)
			{
				yield return null;
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, guiTexture.color.a + (Time.deltaTime/fadeInTime) );
			}
		
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, 1);
			yield return new WaitForSeconds(0.2f);
			// The loop runs until alpha drops below zero, and the next line pins it back to 0.
			while(guiTexture.color.a>=0)
			{
				yield return null;
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, guiTexture.color.a - (Time.deltaTime/fadeInTime) );
			}
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g ,guiTexture.color.b, 0);
		}

		currID++;
		// No next logo is set after the last one, and Update then sees currID at the end.
		if (currID < logos.Length)
			nextLogo = logos [currID];
	}
	
}
