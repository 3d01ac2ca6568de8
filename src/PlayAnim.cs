using UnityEngine;
//帧动画 可重复使用对象
public class PlayAnim : MonoBehaviour {
	
	
	public UISprite Spr_Anim_;							//帧动画贴图
	
	private int N_FrameRate_;							//帧动画帧率
	private int N_StartFrame_;							//起始帧
	private string S_AnimName_;							//动画名称  动画名 + 几帧 即认为是该帧
	private int N_Framlen_;								//动画长度
	private bool B_IsLoop;								//是否循环
	private int N_Nowfram_;								//当前帧
	private bool B_IsStart_;							//是否播放
	private float Fnowtime_;							//已用时间
	private float Fdeltatime_;							//间隔时间
	private int  FrameCount_;
	
	public bool IsStart{
		get{return B_IsStart_;}
	}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Re-enabling stops playback, so a reused object must call Play again.
	/// </summary>
	void OnEnable(){
		B_IsStart_ = false;
	}
	// Update is called once per frame
	void Update () {
		if (B_IsStart_) {
			Fnowtime_ += Time.deltaTime;
			if (Fnowtime_ >= Fdeltatime_) {
				Anim();
				// Wraps within framelen; a framelen of 0 makes this divide by zero.
				N_Nowfram_ = (N_Nowfram_+1) % N_Framlen_;
				Fnowtime_ = 0;
				FrameCount_++;
			}
		}
	}
	
	/// <summary>
	/// 启动动画
	/// </summary>
	public void Play()
	{
		B_IsStart_ = true;
	}
	
	/// <summary>
	/// 设置 播放动画 
	/// </summary>
	/// <param name="framerate">Framerate.</param>
	/// <param name="startframe">Startframe.</param>
	/// <param name="animname">Animname.</param>
	/// <param name="framelen">Framelen.</param>
	/// <param name="loop">If set to <c>true</c> loop.</param>
	public void SetAnim(int framerate,int startframe,string animname,int framelen,bool loop=false)
	{
		N_FrameRate_ = framerate;
		N_StartFrame_ = startframe;
		S_AnimName_ = animname;
		N_Framlen_ = framelen;
		B_IsLoop = loop;
		FrameCount_ = 0;
		
		B_IsStart_ = false;
		N_Nowfram_ = 0;
		// Starting above any interval makes the first frame draw on the first Update after Play.
		Fnowtime_ = 2f;
		// A framerate of 10 gives one frame every 0.1 s; 0 would make the interval infinite.
		Fdeltatime_ = 1.0f / framerate;
	}
	
	/// <summary>
	/// 动画 播放
	/// </summary>
	private void Anim()
	{
		// Non-looping play stops after framelen frames have been shown. FrameCount_ rises on every
		// tick, so play still ends after framelen frames even when loop is requested.
		if (!B_IsLoop && FrameCount_ >= N_Framlen_) {
			B_IsStart_ = false;
			return;
		}
		
		
		// With name "boom", start frame 3 and frame 2, the sprite is "boom5".
		string name = S_AnimName_ + (N_StartFrame_ + N_Nowfram_);
		
		Spr_Anim_.spriteName = name;
	}
	
	/// <summary>
	/// 设置单张图 
	/// </summary>
	/// <param name="name">Name.</param>
	public void SetSingleFrame(string name)
	{
		if(Spr_Anim_ != null)
		{
			B_IsStart_ = false;
			Spr_Anim_.spriteName = name;
		}
	}
}
