/*
 * Builds and reads the room's messages: Convert2JSON packs a command code, target, sender id and
 * data into one JSON object, which Net_Msg_Send_Reliable sends reliably as UTF-8 to every member.
 * Net_Msg_Receive parses such bytes back and acts on the code: 100 starts the countdown, 110
 * stores the rank text and flags its arrival, and 120 sets the sender's status in
 * g_lis_RoomMemeber.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

// The multiplayer glue over Google Play: the room's members, the stage of the networked game that the
// menu and the race screen follow, the result of the last networked race, and the messages sent to and received from the room.
public class work_ggs : MonoBehaviour
{
	public class clsRoomMember
	{
		public bool bUse = false;
		public string strStatus = string.Empty;
		public string ParticipantId = string.Empty;
		public string strName = string.Empty;
		public Texture2D TexProfilePic;
		public int nCarPos;
		public int nSelCar;
		public int nRank;
		public int Car_nColor;
		public int Car_nEngine;
		public int Car_nTurbo;
		public int Car_nGears;
		public int Car_nWheels;
		public int Car_nBrake;
		public int Car_nSusp;
		public CarAI_CKIT CAR__AI;
	}

	public static List<clsRoomMember> g_lis_RoomMemeber = new List<clsRoomMember> ();

	public static string g_str_self_GooglePlusID = string.Empty;
	public static string g_str_self_GooglePlus_Name = string.Empty;

	public static int g_n_Stage_Game = 0;
	public static int g_n_RoomHost = 0;
	public static int g_n_RoomCloseReq = 0;
	public static int g_n_CountDownStart = 0;
	public static int g_n_Battle_Finish = 0;

	public static int g_Result_Score_Got = 0;
	public static int g_Net_n_Result_Come = 0;
	public static string g_Net_str_Rank = string.Empty;

	public static int g_nRec_Acc_Score_Multi = 0;
	public static int g_nRec_Daily_Score_Multi = 0;

	public static string Convert2JSON (string strCmd, string strTarget, string strFrom, string strData)
	{
		StringBuilder sb = new StringBuilder ();
		sb.Append ("{\"cmd\":\"").Append (strCmd);
		sb.Append ("\",\"to\":\"").Append (strTarget);
		sb.Append ("\",\"from\":\"").Append (strFrom);
		// Only data is escaped, backslashes first so that the added ones are not doubled: a"b goes
		// out as a\"b, while cmd, to and from go in as they are.
		sb.Append ("\",\"data\":\"").Append (strData.Replace ("\\", "\\\\").Replace ("\"", "\\\"")).Append ("\"}");
		return sb.ToString ();
	}

	public static void Net_Msg_Send_Reliable (string strMsg)
	{
		GoogleGPGS.Instance ().SendMessageToAll (true, Encoding.UTF8.GetBytes (strMsg));
	}

	// A message from the room (the JSON of Convert2JSON), as the Google Play listener hands it on.
	public static void Net_Msg_Receive (byte[] data)
	{
		string strCmd, strFrom, strData;
		// Text that isn't JSON, or that lacks cmd, from or data, throws here; an unknown cmd is
		// passed over by the switch.
		using (JsonDocument doc = JsonDocument.Parse (Encoding.UTF8.GetString (data))) {
			strCmd = doc.RootElement.GetProperty ("cmd").GetString ();
			strFrom = doc.RootElement.GetProperty ("from").GetString ();
			strData = doc.RootElement.GetProperty ("data").GetString ();
		}
		switch (strCmd) {
		case "100":
			g_n_CountDownStart = 1;
			break;
		case "110":
			g_Net_str_Rank = strData;
			g_Net_n_Result_Come = 1;
			break;
		case "120":
			foreach (clsRoomMember member in g_lis_RoomMemeber) {
				// Only members in use whose id matches the sender change, and each such member
				// gets the status.
				if (member.bUse && member.ParticipantId == strFrom) {
					member.strStatus = strData;
				}
			}
			break;
		}
	}

	public static void Send2AllCountDown ()
	{
		// The sender's own flag is set here directly, and then the room is told.
		g_n_CountDownStart = 1;
		Net_Msg_Send_Reliable (Convert2JSON ("100", string.Empty, GoogleGPGS.Instance ().GetSelfParticipantId (), string.Empty));
	}

	public static void Send2All_Back2ChatRoom_CompleteGame ()
	{
		// The data word (complete or unfinished) is what case 120 stores as the sender's status.
		Net_Msg_Send_Reliable (Convert2JSON ("120", string.Empty, GoogleGPGS.Instance ().GetSelfParticipantId (), "complete"));
	}

	public static void Send2All_Back2ChatRoom_UnfinishedGame ()
	{
		Net_Msg_Send_Reliable (Convert2JSON ("120", string.Empty, GoogleGPGS.Instance ().GetSelfParticipantId (), "unfinished"));
	}
}
