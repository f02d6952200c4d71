/*
 * Holds shared string keys for arena data and language, plus the arena count limit.
 */
using UnityEngine;

public class ConstData
{
		public static string ARENADATA = "ARENADATA";
		
		public static string LANGUAGE = "LANGUAGE";

		
		public static int MAXARENANUMBER = 5;

		
}
