/*
 * Forwards to Unity Analytics: it sets the user id, gender and birth year, reports purchases after
 * logging the product id, and sends custom events with or without a parameter dictionary.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class CUnityAnalytics
{
	public CUnityAnalytics ()
	{	
	}
	public void send_user_info( string id , Gender gender , int birth_year )
	{
		Analytics.SetUserId( id );
		Analytics.SetUserGender( gender );
		Analytics.SetUserBirthYear( birth_year );
	}
	/// <summary>
	/// The receipt data and signature are optional and are passed through as null when omitted.
	/// </summary>
	public void send_transaction( string product_id , decimal amount , string currency , string receiptPurchaseData = null , string signature = null )
	{
		Debug.Log( "send_transaction: " + product_id );
		Analytics.Transaction( product_id , amount , currency , receiptPurchaseData , signature );
	}
	public void send_event( string key )
	{
		Analytics.CustomEvent( key );
	}
	public void send_event( string key , Dictionary<string,object> data )
	{
		Analytics.CustomEvent( key , data );
	}
}
