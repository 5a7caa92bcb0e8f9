/*
 * Plays the C4-planted event clip through the required CharacterAudioManager, cached in Start,
 * whenever Detonate runs on this object.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterAudioManager))]
public class C4AudioController : MonoBehaviour {
	public bool isPlaying = false;
	public bool playSound;

	public EventAudioClip C4Sucess;

	private CharacterAudioManager mngr;

	void Start(){
		mngr = GetComponent<CharacterAudioManager>();
	}

	void Detonate(){
		mngr.Play(EventAudioClip.C4_Planted_Success, false);
	}
}
