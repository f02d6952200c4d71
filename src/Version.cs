/*
 * Compares dotted version strings part by part as integers, so "1.10" is greater than "1.9". When
 * one version is a prefix of the other, the one with more parts is larger, so "1" < "1.0" holds
 * and the two are not equal.
 */
using System;

public class Version {
	protected string versionWithDot = "";
	protected string[] m_Codes;
		
		
	public Version( string version ) {
		versionWithDot = version;
		// Parts are parsed only inside the operators, so a non-numeric part throws FormatException
		// at comparison time rather than here.
		m_Codes = version.Split( '.' );
	}
	
	public string VersionWithDot{
		get{
			return versionWithDot;
		}
	}
	
	public static bool operator < ( Version a, Version b ) {
		int counta = a.m_Codes.Length;
		int countb = b.m_Codes.Length;
		for( int i = 0; i < counta && i < countb; i ++ ) {
			if( int.Parse(a.m_Codes[i]) < int.Parse(b.m_Codes[i]) ) {
				return true;
			}
			if( int.Parse(a.m_Codes[i]) > int.Parse(b.m_Codes[i]) ) {
				return false;
			}
		}
		// All shared parts are equal here: "2.1" against "2.1.0" returns true because 2 parts are
		// fewer than 3.
		return counta < countb ;
	}
	
	public static bool operator > ( Version a, Version b ) {
		int counta = a.m_Codes.Length;
		int countb = b.m_Codes.Length;
		for( int i = 0; i < counta && i < countb; i ++ ) {
			if( int.Parse(a.m_Codes[i]) > int.Parse(b.m_Codes[i]) ) {
				return true;
			}
			if( int.Parse(a.m_Codes[i]) < int.Parse(b.m_Codes[i]) ) {
				return false;
			}
		}
		return counta > countb ;
	}
	
	public static bool operator <= ( Version a, Version b ) {
		return !( a > b );
	}
	
	public static bool operator >= ( Version a, Version b ) {
		return !( a < b );
	}
	
	public static bool operator == ( Version a, Version b ) {
		int counta = a.m_Codes.Length;
		int countb = b.m_Codes.Length;
		
		if( counta == countb ) {
			for( int i = 0; i < counta; i ++ ) {
				if( int.Parse(a.m_Codes[i]) != int.Parse(b.m_Codes[i]) ) {
					return false;
				}
			}
			return true;
		}
		return false;
	}
	
	public static bool operator != ( Version a, Version b ) {
		return !(a == b);
	}
}
