/*
 * Shared helper that acts on scene objects looked up by name with GameObject.Find. Each call
 * either tweens the object at once with iTween or DOTween, or starts a coroutine on this component
 * that waits the given seconds and then changes it. Delayed calls look up the name only after the
 * wait, so the object must exist by then, not at call time. Those coroutines belong to Helper and
 * stop if it is destroyed or its GameObject is deactivated. It also logs and opens the store and
 * policy links.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Helper : MonoBehaviour {

	/// <summary>
	/// Set in Awake by the first Helper only; later instances do not replace it.
	/// </summary>
	public static Helper Instance;

	/// <summary>
	/// The RotateFun overloads pass these member names to iTween through ToString as "easetype"
	/// values, so renaming a member changes the string iTween receives.
	/// </summary>
	[HideInInspector]
	public enum easeType
	{
		linear, easeInElastic, easeOutElastic, easeInOutElastic, easeInBack, easeOutBack, easeInOutBack, easeInBounce, easeOutBounce, easeInOutBounce
	}
	/// <summary>
	/// Also passed by name, as the iTween "looptype" value.
	/// </summary>
	[HideInInspector]
	public enum loopType
	{
		loop, none, pingPong
	}

	[HideInInspector]
	public enum SelectEffect
	{
		rotateInLoop,
		scalePingPong,
		shakePositionInLoop,
		shakeScaleInLoop,
		shakeRotationInLoop,
		moveRightInLoop,
		moveLeftInLoop,
		jumpInLoop
	}
	[HideInInspector]
	public SelectEffect currentEffect = SelectEffect.rotateInLoop;

	[HideInInspector]
	public loopType currentloop = loopType.loop;
	void Awake () {
		if (Instance == null) {
			Instance = this;
		}
	}

	/// <summary>
	/// Rotates the named object to the given x, y and z angles over f_time seconds.
	/// </summary>
	public void RotateFun(string f_name,bool isLocal,easeType easeType,loopType loop,float rotationX,float rotationY,float rotationZ,float f_time)
	{
		GameObject rotateObject = GameObject.Find (f_name);

		iTween.RotateTo (rotateObject, iTween.Hash("x",rotationX,"y",rotationY,"z",rotationZ,"islocal",isLocal,"time",f_time,"easetype",easeType.ToString(),"looptype",loop.ToString()));
	}
	/// <summary>
	/// rotationXYZ is used as the iTween hash key for angleXYZ, so a single axis such as "x" is
	/// rotated, after the given delay.
	/// </summary>
	public void RotateFun(string f_name,bool isLocal,easeType easeType,loopType loop,string rotationXYZ,float angleXYZ,float f_time,float delay)
	{
		GameObject rotateObject = GameObject.Find (f_name);

		iTween.RotateTo (rotateObject, iTween.Hash(rotationXYZ,angleXYZ,"islocal",isLocal,"time",f_time,"easetype",easeType.ToString(),"looptype",loop.ToString(),"delay",delay));
	}

	/// <summary>
	/// speed is passed under the "time" key, so iTween reads it as the duration.
	/// </summary>
	public void RotateFun(string f_name,bool isLocal,easeType easeType,loopType loop,string rotationXYZ,float angleXYZ,int speed)
	{
		GameObject rotateObject = GameObject.Find (f_name);

		iTween.RotateTo (rotateObject, iTween.Hash(rotationXYZ,angleXYZ,"islocal",isLocal,"time",speed,"easetype",easeType.ToString(),"looptype",loop.ToString()));
	}

	//play sound
	public void PlaySound(string s_name,float s_time)
	{
		// Plays the sound after s_time seconds; 0 still waits until the coroutine resumes.
		StartCoroutine (waitforsound (s_name, s_time));
	}

	IEnumerator waitforsound(string s_name,float s_time)
	{
		yield return new WaitForSeconds (s_time);
		// A sound that is already playing is left alone, not restarted, so overlapping calls do
		// not cut it off.
		if (!GameObject.Find (s_name).GetComponent<AudioSource> ().isPlaying)
			GameObject.Find (s_name).GetComponent<AudioSource> ().Play ();
	}

	//stop sound
	public void StopSound(string s_name,float s_time)
	{
		StartCoroutine (waittoStopSound (s_name, s_time));
	}

	IEnumerator waittoStopSound(string s_name,float s_time)
	{
		yield return new WaitForSeconds (s_time);
		// Stops the sound whether or not it is playing.
		GameObject.Find (s_name).GetComponent<AudioSource> ().Stop ();
	}

	//play particle
	public void PlayParticle(string p_name,float p_time)
	{
		StartCoroutine (waitforparticle (p_name, p_time));

	}

	IEnumerator waitforparticle(string p_name,float p_time)
	{
		yield return new WaitForSeconds (p_time);
		// Plays the named ParticleSystem after p_time seconds.
		GameObject.Find (p_name).GetComponent<ParticleSystem> ().Play ();
	}

	//stop particle
	public void StopParticle(string p_name,float p_time)
	{
		StartCoroutine (waittostopParticle (p_name, p_time));
	}

	IEnumerator waittostopParticle(string p_name,float p_time)
	{
		yield return new WaitForSeconds (p_time);
		// Stops the named ParticleSystem after p_time seconds.
		GameObject.Find (p_name).GetComponent<ParticleSystem> ().Stop ();
	}



	public void SetMeshRenderer(string g_name,bool flag)
	{
		GameObject.Find(g_name).GetComponent<MeshRenderer>().enabled = flag;
	}
	public void SetScale(string g_name,float scaleX,float scaleY,float time,float setDelay)
	{
		// Scales x and y to the target values over time seconds, after setDelay.
		GameObject.Find (g_name).transform.DOScale (new Vector2 (scaleX, scaleY), time).SetDelay(setDelay);

	}

	/// <summary>
	/// Shows the object by setting its scale to (1, 1); IndicationOff hides it with (0, 0).
	/// </summary>
	public void IndicationOn(string name)
	{
		GameObject.Find(name).transform.localScale = new Vector2 (1, 1);
	}
	public void IndicationOff(string name)
	{
		GameObject.Find (name).transform.localScale = new Vector2 (0, 0);
	}
	[HideInInspector]
	public string RateLink = "https://play.google.com/store/apps/details?id=com.belvotec.sides";
	[HideInInspector]
	public string PolicyLink = "http://belvotec.example/privacypolicy/";
	[HideInInspector]
	public string MoreGameLink = "https://play.google.com/store/apps/developer?id=belvotec";
	/// <summary>
	/// Moves along local x with linear ease; MoveObjectY uses OutBack instead.
	/// </summary>
	public void MoveObjectX(string name,float posX,float time,float delay)
	{
		GameObject.Find (name).transform.DOLocalMoveX (posX, time).SetEase (Ease.Linear).SetDelay (delay);
	}
	public void MoveObjectY(string name,float posY,float time,float delay)
	{
		GameObject.Find (name).transform.DOLocalMoveY (posY, time).SetEase (Ease.OutBack).SetDelay (delay);
	}
	public void MoveObject(string name,float posX,float posY,float time,float delay)
	{
		GameObject.Find (name).transform.DOLocalMove (new Vector2 (posX, posY), time).SetEase (Ease.Linear).SetDelay (delay);
	}

	public void SetSortingOrder(string s_name,int SortingOrder,float s_time)
	{
		StartCoroutine (wait_for_order (s_name, SortingOrder, s_time));
	}

	IEnumerator wait_for_order(string s_name,int SortingOrder,float s_time)
	{
		yield return new WaitForSeconds (s_time);
		// Sets the SpriteRenderer sorting order after s_time seconds.
		GameObject.Find (s_name).GetComponent<SpriteRenderer> ().sortingOrder = SortingOrder;
	}


	public void AddScaleBtn(string name,float time)
	{
		StartCoroutine (waitingforScale (name, time));
	}

	IEnumerator waitingforScale(string name,float time)
	{
		yield return new WaitForSeconds (time);
		// Each call adds another ScaleBtnEffect component; it does not check for an existing one.
		GameObject.Find (name).AddComponent<ScaleBtnEffect> ();
	}

	public void AddDrag(string name,float time)
	{
		StartCoroutine (waitingforDrag (name, time));
	}

	IEnumerator waitingforDrag(string name,float time)
	{
		yield return new WaitForSeconds (time);
		// Same as AddScaleBtn: repeated calls add more Drag components.
		GameObject.Find (name).AddComponent<Drag> ();
	}

	public void SetAlphaColor(string name , float time, float alpha)
	{
		StartCoroutine (waitingforAlpha (name, time, alpha));
	}

	IEnumerator waitingforAlpha(string name,float time, float alpha)
	{
		yield return new WaitForSeconds (time);
		// Sets RGB to white as well as alpha, replacing any tint on the sprite.
		GameObject.Find (name).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, alpha);
	}

	public void SetParticlePosition(string ObjectName,string TargetObjectName)
	{
		// Copies the target's world position once; the object does not follow the target
		// afterwards.
		GameObject.Find (ObjectName).transform.position = GameObject.Find (TargetObjectName).transform.position;
	}

	public void enable_disable_collider(string name,bool flag,float time)
	{
		StartCoroutine(waitingforCollider (name, flag, time));
	}

	IEnumerator waitingforCollider(string name,bool flag,float time)
	{
		yield return new WaitForSeconds (time);
		// Enables or disables the BoxCollider after time seconds.
		GameObject.Find (name).GetComponent<BoxCollider> ().enabled = flag;
	}

	/// <summary>
	/// Takes the GameObject itself instead of a name, so inactive objects can be reactivated. Even
	/// with time 0, the change happens after the coroutine resumes, not inside this call.
	/// </summary>
	public void enable_disable_objects(GameObject go,bool flag, float time = 0f)
	{
		StartCoroutine (waitforgo (go, flag, time));
	}

	IEnumerator waitforgo(GameObject go,bool flag,float time)
	{
		yield return new WaitForSeconds (time);
		go.SetActive (flag);
	}

	public void CallBackPolicyLink ()
	{
		Debug.Log ("_JD Privacy Policy Link {" + PolicyLink + "}");
		// Logs the link before opening it with Application.OpenURL.
		Application.OpenURL (PolicyLink);
	}

	public void CallBackMoreLink ()
	{
		Debug.Log ("_JD More Games Link {" + MoreGameLink + "}");
		Application.OpenURL (MoreGameLink);
	}

	public void CallBackRateLink ()
	{
		Debug.Log ("_JD More Games Link {" + RateLink + "}");
		Application.OpenURL (RateLink);
	}


}
