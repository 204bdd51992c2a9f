/*
 * Plays numbered clips from three clip arrays, each on its own source, at a volume given in
 * thousandths (500 gives 0.5). It also starts or stops looping music. obj is the last instance
 * awoken.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {

	public static RPlayer obj;
	public AudioSource Source1, Source3, Source4, BgM;
	public AudioClip[] Clips1, Clips3, Clips4;

	void Awake () {
		obj = this;
	}

	public void PlayClip(int n)
	{
		PlayClip(n,1000);
	}

	// v is the volume in thousandths.
	public void PlayClip(int n,int v)
	{
		Play(Source1,Clips1[n],v);
	}

	public void PlaySource3Clip(int n,int v)
	{
		Play(Source3,Clips3[n],v);
	}

	public void PlaySource4Clip(int n,int v)
	{
		Play(Source4,Clips4[n],v);
	}

	public void PlayBgM(bool play)
	{
		BgM.loop = true;
		if(play)
			BgM.Play();
		else
			BgM.Stop();
	}

	void Play(AudioSource s,AudioClip clip,int v)
	{
		s.clip = clip;
		s.volume = v/1000f;
		s.Play();
	}
}
