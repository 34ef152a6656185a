/*
 * Plays one music track and up to four separate effect clips, each on its own AudioSource added to
 * this object in Start, so effects can overlap the music and each other. Instance is also set in
 * Start, which is why several callers check it for null before use.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
	AudioSource musicsource;
	AudioSource clip1source;
	AudioSource clip2source;
	AudioSource clip3source;
	AudioSource clip4source;
	[Header("Music Clip")]
	public AudioClip music;
	public bool MusicPlayDefault=true;
	public bool MusicLoop=true;
	/// <summary>
	/// Limits the inspector slider to 0–1; the value is applied to the music source only once, in
	/// Start.
	/// </summary>
	[Range(0,1)]
	public float musicvolume = 1;

	[Header("Parallel Clip1")]
	public AudioClip ParallelClip1;
	public bool clip1loop;
	[Header("Parallel Clip2")]
	public AudioClip ParallelClip2;
	public bool clip2loop;
	[Header("Parallel Clip3")]
	public AudioClip ParallelClip3;
	public bool clip3loop;
	[Header("Parallel Clip4")]
	public AudioClip ParallelClip4;
	public bool clip4loop;

	public static RPlayer Instance;
	void Start () {
		Instance = this;
		// The music source is created even when no music clip is assigned.
		musicsource = gameObject.AddComponent<AudioSource>();
		musicsource.volume=musicvolume;
		musicsource.clip = music;
		musicsource.loop = MusicLoop;
		if(MusicPlayDefault){
			musicsource.Play ();
		}

		// A clip's source exists only when that clip is assigned, so PlayClipN and StopClipN
		// require ParallelClipN to be set.
		if(ParallelClip1!=null){
			clip1source = gameObject.AddComponent<AudioSource>();
			clip1source.loop = clip1loop;
		}
		if(ParallelClip2!=null){
			clip2source = gameObject.AddComponent<AudioSource>();
			clip2source.loop = clip2loop;
		}
		if(ParallelClip3!=null){
			clip3source= gameObject.AddComponent<AudioSource>();
			clip3source.loop = clip3loop;
		}
		if(ParallelClip4!=null){
			clip4source= gameObject.AddComponent<AudioSource>();
			clip4source.loop = clip4loop;
		}
	}
	#region Music
	public void PlayMusic(){
		musicsource.Play ();
	}
	
	public void StopMusic(){
		musicsource.Stop ();
	}
	#endregion
	#region Clip1
	public void PlayClip1(){
		// The clip is assigned on every call, and Play restarts it from the beginning if it is
		// already playing.
		clip1source.clip = ParallelClip1;
		clip1source.Play ();
	}
	
	public void StopClip1(){
		clip1source.Stop ();
	}
	#endregion
	#region Clip2
	public void PlayClip2(){
		clip2source.clip = ParallelClip2;
		clip2source.Play ();
	}
	
	public void StopClip2(){
		clip2source.Stop ();
	}
	#endregion
	#region Clip3
	public void PlayClip3(){
		clip3source.clip = ParallelClip3;
		clip3source.Play ();
	}
	
	public void StopClip3(){
		clip3source.Stop ();
	}
	#endregion
	#region Clip4
	public void PlayClip4(){
		clip4source.clip = ParallelClip4;
		clip4source.Play ();
	}
	
	public void StopClip4(){
		clip4source.Stop ();
	}
	#endregion

}
