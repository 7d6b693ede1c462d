// Stand-in for the vehicle kit (car physics and driving AI), whose real work is the engine's physics.
// Cars move along the track's way points (the objects SB_000, SB_001, ...) by simple kinematics:
// throttle and brake (codes 8/9, 6/7, or the keys W and S held, as the kit reads the keyboard itself)
// and steering (0, 1, -1) for the player, a steady speed for rivals
// (nSpeed, g_f_CPU_Car_Speed_T2); a car waits on the grid until RunStart (run stage 1), laps come from the
// distance run, and g_bRun (true while the car is in the race) goes false once g_nRace_TotalCircle laps
// are done. Items are spent by codes 2/3/4 (gun, missile, mine) and 5 (nitro, with a cool-down).
using System.Collections.Generic;
using UnityEngine;

// The kit's drive-train component: the engine's revolutions for the rev meter.
public class JCtrl : MonoBehaviour
{
	public float EngineRPM;
}

public class CarAI_CKIT : MonoBehaviour
{
	const float Accel = 8f, BrakeDecel = 16f, Coast = 2f, RivalShare = 0.9f, BoostShare = 1.3f;
	const float BoostSeconds = 3f, CoolSeconds = 5f;

	public int nSpeed = 150;
	public int nLine;
	public int g_nArmor, g_nControl, g_nLife;
	public int g_nGameMode;
	public int g_n_Car_Sel;
	public int g_n_CS0_Color, g_n_CS1_Engine, g_n_CS2_Turbo, g_n_CS3_Gear, g_n_CS4_Wheel, g_n_CS5_brake, g_n_CS6_susp;
	public int g_n_GGS_id;
	public string g_str_ParticipantId = string.Empty;
	public int g_nRace_TotalCircle = 3;
	public int g_nCircle = 1;
	public float g_fCircleTime;
	public float g_faccRaceTime;
	public bool g_bRun = true;
	public int g_nRunStage;
	public bool g_bReqUIUpdate;
	public bool g_b_WrongDir;
	public float g_fRT_SteerAngle;
	public float g_f_Sensitive = 1f;
	public float g_f_AutoSlip_DrivingRange;
	public float g_f_CPU_Car_Speed_T2 = 1f;
	public int g_nItem_Gun, g_nItem_Speed, g_nItem_Missile, g_nItem_Mine;
	public bool g_turbo_b_allow = true;
	public int g_turbo_n_coolingTime_Count;
	public bool g_b_SpeedUp;
	public int g_Race_nLastSetBlock = -1;
	public float g_Race_fAccDistance;
	public float g_Race_fRunLength;
	public int g_PlayerControlType;
	public bool g_bPlayerControl;
	public int g_n_AnitSlipOut;
	public int g_nAntiSODir;
	public float g_fRaceTrackLineID;
	public int g_nSet_SW_Snd = 1, g_nSet_SW_Vibra = 1;
	public Vector3 g_v3_Start_Pos, g_v3_Start_Rot;
	public JCtrl gcomp_JCtrl;

	readonly List<Vector3> track = new List<Vector3> ();
	float lapLength, speed, boostLeft, coolLeft;
	bool throttle, brake;

	void Awake ()
	{
		gcomp_JCtrl = GetComponent<JCtrl> ();
	}

	void Start ()
	{
		track.Clear ();
		for (int n = 0; ; n++) {
			GameObject wp = GameObject.Find ("SB_" + n.ToString ("000"));
			if (wp == null) break;
			track.Add (wp.transform.position);
		}
		lapLength = 0f;
		for (int n = 0; n < track.Count; n++) lapLength += Vector3.Distance (track [n], track [(n + 1) % track.Count]);
	}

	public void RunStart (int nStage)
	{
		g_bRun = true;
		g_nRunStage = nStage;
	}

	public void Car_Touch_Ctrl (int nCode)
	{
		switch (nCode) {
		case -1: g_fRT_SteerAngle = 0f; break;
		case 0: g_fRT_SteerAngle = -g_f_Sensitive; break;
		case 1: g_fRT_SteerAngle = g_f_Sensitive; break;
		case 2: if (g_nItem_Gun > 0) { g_nItem_Gun--; g_bReqUIUpdate = true; } break;
		case 3: if (g_nItem_Missile > 0) { g_nItem_Missile--; g_bReqUIUpdate = true; } break;
		case 4: if (g_nItem_Mine > 0) { g_nItem_Mine--; g_bReqUIUpdate = true; } break;
		case 5:
			if (g_turbo_b_allow && g_nItem_Speed > 0) {
				g_nItem_Speed--;
				g_bReqUIUpdate = true;
				g_b_SpeedUp = true;
				g_turbo_b_allow = false;
				boostLeft = BoostSeconds;
			}
			break;
		case 6: brake = true; break;
		case 7: brake = false; break;
		case 8: throttle = true; break;
		case 9: throttle = false; break;
		}
	}

	// Back on the track at the last way point passed, standing.
	public void Reposition_ClosePoint ()
	{
		if (track.Count == 0 || g_Race_nLastSetBlock < 0) return;
		float d = 0f;
		for (int n = 0; n < g_Race_nLastSetBlock; n++) d += Vector3.Distance (track [n], track [n + 1]);
		g_Race_fRunLength = d;
		speed = 0f;
		transform.position = track [g_Race_nLastSetBlock];
		rigidbody.velocity = Vector3.zero;
	}

	public void Init_Set_TargetPos () { g_Race_nLastSetBlock = -1; }
	public void Set_Init_Rot (float fY) { transform.eulerAngles = new Vector3 (0, fY, 0); }
	public void SetCarKit_Sound_Flag (int nFlag) { g_nSet_SW_Snd = nFlag; }
	public void Update_Inside_Property () { }

	void Update ()
	{
		float dt = Time.deltaTime;
		UpdateTurbo (dt);
		if (!g_bRun || g_nRunStage != 1 || rigidbody == null) {
			if (rigidbody != null) rigidbody.velocity = Vector3.zero;
			return;
		}
		g_fCircleTime += dt;
		float top = nSpeed / 3.6f * (g_b_SpeedUp ? BoostShare : 1f);
		if (g_bPlayerControl) {
			if (brake || Input.GetKey (KeyCode.S)) speed -= BrakeDecel * dt;
			else if (throttle || Input.GetKey (KeyCode.W) || g_b_SpeedUp) speed += Accel * dt;
			else speed -= Coast * dt;
		} else {
			top *= RivalShare * g_f_CPU_Car_Speed_T2;
			speed += Accel * dt;
		}
		speed = Mathf.Clamp (speed, 0f, top);
		Move (speed * dt);
	}

	void UpdateTurbo (float dt)
	{
		if (boostLeft > 0f) {
			boostLeft -= dt;
			if (boostLeft <= 0f) { g_b_SpeedUp = false; coolLeft = CoolSeconds; }
		} else if (coolLeft > 0f) {
			coolLeft -= dt;
			g_turbo_n_coolingTime_Count = Mathf.CeilToInt (coolLeft / CoolSeconds * 100f);
			if (coolLeft <= 0f) { g_turbo_n_coolingTime_Count = 0; g_turbo_b_allow = true; }
		}
	}

	void Move (float step)
	{
		if (track.Count < 2 || lapLength <= 0f) return;
		g_Race_fRunLength += step;
		while (g_Race_fRunLength >= lapLength) {
			g_Race_fRunLength -= lapLength;
			g_Race_fAccDistance += lapLength;
			if (g_nCircle >= g_nRace_TotalCircle) {
				g_Race_fRunLength = 0f;
				g_bRun = false;
				speed = 0f;
				rigidbody.velocity = Vector3.zero;
				transform.position = track [0];
				return;
			}
			g_nCircle++;
		}
		float d = g_Race_fRunLength;
		int i = 0;
		for (; i < track.Count; i++) {
			float seg = Vector3.Distance (track [i], track [(i + 1) % track.Count]);
			if (d < seg) {
				Vector3 dir = (track [(i + 1) % track.Count] - track [i]).normalized;
				transform.position = track [i] + dir * d;
				transform.LookAt (track [(i + 1) % track.Count]);
				rigidbody.velocity = dir * speed;
				break;
			}
			d -= seg;
		}
		g_Race_nLastSetBlock = i % track.Count;
		if (gcomp_JCtrl != null) gcomp_JCtrl.EngineRPM = speed * 60f;
	}
}
