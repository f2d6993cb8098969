/*
 * Holds game-wide state as static fields, so any script can read or write it without a reference
 * to an instance. GameController reads LeftControlls and RightControlls, and the tank and rocket
 * scripts read pause.
 */
using UnityEngine;

public class Communication : MonoBehaviour {

		public static bool pause;
		public static bool Mission_Complete;
		public static bool LeftControlls;
		public static bool RightControlls;
	
		public static bool M5_dam_water;
	
		/// <summary>
		/// The three flag groups each start with their _Green flag true and the other two false.
		/// </summary>
		public static bool BFC_Green = true;
		public static bool BFC_Sand;
		public static bool BFC_Rock;
	
		public static bool BB_Green = true;
		public static bool BB_Sand;
		public static bool BB_Rock;
	
		public static bool BMB_Green = true;
		public static bool BMB_Sand;
		public static bool BMB_Rock;
	
		public static bool Mission_1 = true;
		public static bool Mission_2;
		public static bool Mission_3;
		public static bool Mission_4;
		public static bool Mission_5;
		public static bool Mission_6;
		public static bool Mission_7;
		public static bool Mission_8;
	
			public static bool Aircraft;
			public static GameObject Aircraft_tp;

		public static bool tutor = true;	
		public static bool t_6_1 = true;
}
