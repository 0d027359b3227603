/*
 * Lets a trigger object swap an arriving vehicle for another one picked at random from
 * VehicalMachine. Start picks a random index and uses it both for currentobj and for the first
 * material of this object, so the object shows the look of the vehicle it will turn into. When a
 * vehicle with VehicalInfo_racing625 enters and its VehicalType is the enum default, the vehicle
 * is hidden and currentobj takes its place, keeping its velocity, spawn point, position and
 * rotation. The replacement is drawn transparent for two seconds, then ChangeRendererMode makes it
 * opaque again and clears found. Both currentobj and found are static, so every instance shares
 * them.
 */
using UnityEngine;

public class TransformOnCollision : MonoBehaviour {

		public Vehicals CurrentType;
		public GameObject[] VehicalMachine;
		public Material[] Transform_mat;
		public Material mat;
		private float startTime;
		public float speed;
		public Material[] mats;
		public static GameObject currentobj;

		public LayerMask Vehicle;
		private bool colr;
		public static bool found;

		void Start () {

				// Rand indexes both VehicalMachine and Transform_mat, so Transform_mat needs at
				// least as many entries. With three vehicles, Rand is 0, 1 or 2.
				int Rand = UnityEngine.Random.Range (0, VehicalMachine.Length);
				currentobj = VehicalMachine [Rand];
				// The renderer hands back a copy of the array, so slot 0 is changed and the whole
				// array is assigned back.
				mats = GetComponent<MeshRenderer> ().materials;
				mats [0] = Transform_mat [Rand];
				GetComponent<MeshRenderer> ().materials = mats;

				CurrentType = currentobj.GetComponent<VehicalInfo_racing625> ().VehicalType;
				mat = GetComponent<Renderer> ().material;
				startTime = Time.time;
				found = false;
		}

		public void changecarmaterial ()
		{
				int Rand = UnityEngine.Random.Range (0, VehicalMachine.Length);
				
				mats = GetComponent<MeshRenderer> ().materials;
				mats [0] = Transform_mat [Rand];
				GetComponent<MeshRenderer> ().materials = mats;
				currentobj = VehicalMachine [Rand];

		}


		void Update ()
		{
				if (found)
						return;
		}

		/// <summary>
		/// This writes the static currentobj, so the new pick applies to every instance.
		/// </summary>
		public void ChangeCurrentObj (GameObject g)
		{
				// Re-rolls until the pick differs from g; a list of one keeps g.
				currentobj = VehicalMachine [UnityEngine.Random.Range (0, VehicalMachine.Length)];
				if (g == currentobj && VehicalMachine.Length > 1) {
						ChangeCurrentObj (g);
						return;
				}
		}

	void OnTriggerEnter (Collider col)
	{
		// The check uses the root, so a collider on any child part still finds the vehicle.
		if (col.transform.root.GetComponent<VehicalInfo_racing625>() == null) {
			return;
		}
		GameObject obj = col.transform.root.gameObject;
		// If the vehicle that entered is already the current pick, a different one is chosen so it
		// isn't swapped for itself.
		if (obj == currentobj) {
			ChangeCurrentObj (obj);
		}
		Vehicals type = obj.GetComponent<VehicalInfo_racing625> ().VehicalType;
				if (type != default(Vehicals))
						return;
		GetComponent<MeshRenderer> ().enabled = false;
		found = true;

		obj.SetActive(false);

		GetComponent<AudioSource>().enabled=true;
		Invoke("ClipOf",2);


		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow_racing625>().PlayerCam();

		currentobj.SetActive (true);
		currentobj.GetComponent<Rigidbody> ().velocity = obj.GetComponent<Rigidbody> ().velocity;
		currentobj.GetComponent<CarController_racing625>().spawnPoint=obj.GetComponent<CarController_racing625>().spawnPoint;
		MeshRenderer[] rendr=currentobj.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer rend in rendr)
		{
			// These lines set up premultiplied-alpha transparency (One, OneMinusSrcAlpha, no depth
			// write, queue 3000).
			rend.material.SetOverrideTag("RenderType", "Transparent");
			rend.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
			rend.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			rend.material.SetInt("_ZWrite", 0);
			rend.material.DisableKeyword("_ALPHATEST_ON");
			rend.material.DisableKeyword("_ALPHABLEND_ON");
			rend.material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
			rend.material.renderQueue = 3000;
			rend.material.SetFloat("_Mode", 3);
			
			// This runs inside the loop and turns off this object's box collider, so no further
			// swaps can happen.
			GetComponent<BoxCollider>().enabled=false;
		}
		Invoke("ChangeRendererMode",2);
		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow_racing625>().PlayerCam();
		currentobj.transform.position=obj.transform.position;
		currentobj.transform.rotation=obj.transform.rotation;
	}

		public void Explosion ()
		{
				GameObject.Find ("DarkEffect1").SetActive (false);
		}
	public void ClipOf(){
		GetComponent<AudioSource>().enabled=false;
	}
		public void FadeoutColr ()
		{
		}
	public void ChangeRendererMode()
	{
		found=false;
		MeshRenderer[] rendr=currentobj.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer rend in rendr)
		{
			// Opaque again: the destination blend is Zero and depth writing is back on. A queue of
			// -1 means the shader's own queue is used.
			rend.material.SetOverrideTag("RenderType", "");
			rend.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
			rend.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
			rend.material.SetInt("_ZWrite", 1);
			rend.material.DisableKeyword("_ALPHATEST_ON");
			rend.material.DisableKeyword("_ALPHABLEND_ON");
			rend.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
			rend.material.renderQueue = -1;
			rend.material.SetFloat("_Mode", 0);

		}

	}
}
