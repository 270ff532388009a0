/*
 * A keyed bag of message arguments: PutArgment adds or overwrites one value per ARG_KEY, and
 * GetArgment throws KeyNotFoundException for a key never put.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObserverArgments {
	
	public enum ARG_KEY
	{
		ARG_POINTSTAKEN = 0,
		ARG_PERFECTCOUNT = 1,
		ARG_TOOSLOWCOUNT = 2,
		ARG_MONEYCURRENT = 3,
		ARG_MONEYTAKEN = 4,
	}
	
	Dictionary<ARG_KEY, object> m_dDictionary = new Dictionary<ARG_KEY, object>();
	
	public void PutArgment(ARG_KEY iArgKey, object iArg)
	{
		m_dDictionary[iArgKey] = iArg;
	}
	
	public object GetArgment(ARG_KEY iArgKey)
	{
		return m_dDictionary[iArgKey];
	}
}
