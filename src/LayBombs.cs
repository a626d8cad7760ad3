/*
 * Lets the player spend three stocked bonuses (a bomb, a health pack and a faster-firing gun) by
 * touching on-screen buttons or pressing B, M or S. Each frame, Update reads input, lowers the
 * matching count, applies the effect through the player's PlayerHealth, the Gun or a spawned bomb
 * object, and reports it to the player's achievement counter. It then writes the counts to the
 * text labels and hides each button, its label and its green backing once that count reaches 0.
 */
using UnityEngine;
using Soomla;

public class LayBombs : MonoBehaviour
{
	[HideInInspector]
	public bool bombLaid;
	public int bombCount;
	public int medicCount;
	public int speedCount;
	public int speedBoostTime;
	public AudioClip bombsAway;
	public GameObject bomb;
	private GUITexture btnBomb;
	private GUIText counterBomb;
	private GUITexture green1;
	private GUITexture green2;
	private GUITexture green3;

	private GUITexture btnMedic;
	private GUIText counterMedic;
	private GUIText counterMedicShadow;

	private GUITexture btnSpeed;
	private GUIText counterSpeed;
	private GUIText counterSpeedShadow;

	private bool soundOff;
	public float healthBonus;
	private PlayerControl playerControl;
	private Gun gun;
	private bool ammunition1exists;
	/// <summary>
	/// Indexed by touch index: true when that touch began on any of the three buttons, so a finger
	/// that slides onto a button from elsewhere does not trigger it.
	/// </summary>
	private bool[] buttonTouchProcess;
	public Sprite speedHead;
	private SpriteRenderer ren;

	public float volume = 1f;

	private void Awake ()
	{
		if (PlayerPrefs.GetInt ("soundOff") == 1) {
			soundOff = true;
		} else {
			soundOff = false;
		}
		buttonTouchProcess = new bool[20];
		for (int i = 0; i < 10; i++) {
			buttonTouchProcess [i] = false;
		}

		ren = transform.Find ("Header").GetComponent<SpriteRenderer> ();



		ammunition1exists = StoreInventory.NonConsumableItemExists ("pro_version");


		// These overwrite whatever counts were set in the Inspector.
		bombCount = 203;
		medicCount = 203;
		speedCount = 203;


		green1 = GameObject.Find ("greenBack1").guiTexture;
		green2 = GameObject.Find ("greenBack2").guiTexture;
		green3 = GameObject.Find ("greenBack3").guiTexture;


		btnBomb = GameObject.Find ("btnBomb").guiTexture;
		counterBomb = GameObject.Find ("counterBomb").guiText;

		btnMedic = GameObject.Find ("btnMedic").guiTexture;
		counterMedic = GameObject.Find ("counterMedic").guiText;

		btnSpeed = GameObject.Find ("btnSpeed").guiTexture;
		counterSpeed = GameObject.Find ("counterSpeed").guiText;


		playerControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl> ();
		gun = GameObject.FindGameObjectWithTag ("Gun").GetComponent<Gun> ();
	}

	void Update ()
	{


		// The keyboard branches below run only in frames with no touches.
		if (Input.touches.Length > 0) {
			for (int i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.GetTouch (i);
				if (touch.phase == TouchPhase.Began) {
					if ((btnBomb.HitTest (touch.position))
					    || (btnMedic.HitTest (touch.position))
					    || (btnSpeed.HitTest (touch.position))
					    ) {
						buttonTouchProcess [i] = true;
					} else {
						buttonTouchProcess [i] = false;
					}
				}
				if (touch.phase == TouchPhase.Ended) {
					if (!btnBomb.HitTest (touch.position)
					    && !btnMedic.HitTest (touch.position)
					    && !btnSpeed.HitTest (touch.position)) {
						buttonTouchProcess [i] = false;
					}
				}

				// The branches are tested in the order bomb, medic, speed, so only the first
				// button under the touch acts. A bonus is used on every frame in which the touch
				// is Stationary, so one held touch can spend several in a row.
				if (Input.touches.Length > 0 && btnBomb.HitTest (touch.position) && buttonTouchProcess [i]) {
					if (Input.touches.Length > 0 && touch.phase == TouchPhase.Stationary) {
						//иконку бомбы станавливаем 
						btnBomb.transform.localScale = new Vector3 (1f, 1f, 1f);
						if (bombCount > 0) {
							bombCount--;
							// bombLaid is set true here, and this class never sets it back.
							bombLaid = true;
							playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_BOMB, 1);
							audio.clip = bombsAway;
							if (!soundOff) {
								// The clip only starts when sound is on and nothing is already
								// playing, so rapid bombs do not restart it.
								if (!audio.isPlaying) {
									audio.Play ();
								}
							}
							Instantiate (bomb, transform.position, transform.rotation);
						}
					}
				} else if (Input.touches.Length > 0 && btnMedic.HitTest (touch.position) && buttonTouchProcess [i]) {
					if (Input.touches.Length > 0 && touch.phase == TouchPhase.Stationary) {
						PlayerHealth playerHealth = transform.root.GetComponent (typeof(PlayerHealth)) as PlayerHealth;
						if (medicCount > 0) {
							medicCount--;
							playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_MEDIC, 1);
							playerHealth.health += healthBonus;
							// Health is capped at 200: for example, 150 plus a healthBonus of 80
							// gives 230, which is stored as 200. The Clamp also raises any
							// negative result to 0.
							if (playerHealth.health > 200) {
								playerHealth.health = 200.0f;
							}
							playerHealth.health = Mathf.Clamp (playerHealth.health, 0, 200);
							playerHealth.UpdateHealthBar ();
						}
					}
				} else if (Input.touches.Length > 0 && btnSpeed.HitTest (touch.position) && buttonTouchProcess [i]) {
					//нажата кнопка бонуса "повышенная скорость стрельбы"
					if (Input.touches.Length > 0 && touch.phase == TouchPhase.Stationary) {
						if (speedCount > 0) {
							speedCount--;
							// The boost lasts until this absolute time: at Time.time 12.5 with
							// speedBoostTime 10 it ends at 22.5. Using another bonus restarts it
							// from now rather than adding to it.
							gun.speedBoostToTime = Time.time + speedBoostTime;
							ren.sprite = speedHead;
							playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_SPEED, 1);
						}
					}
				}
			}
		} else if (Input.GetKeyDown (KeyCode.B)) {
			//иконку бомбы поворачиваем на 180
			Vector3 v1 = btnBomb.transform.localScale;
			// Each B press mirrors the bomb icon horizontally, while a bomb touch resets its scale
			// to 1.
			v1.x *= -1f;
			btnBomb.transform.localScale = v1;

			if (bombCount > 0) {
				bombCount--;
				bombLaid = true;
				playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_BOMB, 1);

				audio.clip = bombsAway;
				if (!soundOff) {
					if (!audio.isPlaying) {
						audio.Play ();
					}
				}
				Instantiate (bomb, transform.position, transform.rotation);
			}
		} else if (Input.GetKeyDown (KeyCode.M)) {
			PlayerHealth playerHealth = transform.root.GetComponent (typeof(PlayerHealth)) as PlayerHealth;
			if (medicCount > 0) {
				medicCount--;
				playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_MEDIC, 1);
				playerHealth.health += healthBonus;
				if (playerHealth.health > 200) {
					playerHealth.health = 200.0f;
				}
				playerHealth.health = Mathf.Clamp (playerHealth.health, 0, 200);
				playerHealth.UpdateHealthBar ();
			}
		} else if (Input.GetKeyDown (KeyCode.S)) {
			if (speedCount > 0) {
				speedCount--;
				gun.speedBoostToTime = Time.time + speedBoostTime;
				ren.sprite = speedHead;
				playerControl.achivs.incCurrentVal (AssemblyCSharp.Achive.TYPE_BONUS_SPEED, 1);
			}
		}


		counterBomb.text = bombCount.ToString ();
		counterMedic.text = medicCount.ToString ();
		counterSpeed.text = speedCount.ToString ();

		bool enabled;

		// enabled here is a local that hides the component's own enabled property; it only drives
		// the three UI pieces of each bonus.
		enabled = (bombCount > 0);
		btnBomb.enabled = enabled;
		counterBomb.enabled = enabled;
		green1.enabled = enabled;

		enabled = (medicCount > 0);
		btnMedic.enabled = enabled;
		counterMedic.enabled = enabled;
		green2.enabled = enabled;

		enabled = (speedCount > 0);
		btnSpeed.enabled = enabled;
		counterSpeed.enabled = enabled;
		green3.enabled = enabled;

	}




}
