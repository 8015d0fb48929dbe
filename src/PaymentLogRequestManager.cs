/*
 * Coroutine that takes a purchase description, adds it as goodMessages to the base JSON from
 * HttpRequester (or to an empty object when that parses to null), sends it with
 * HttpRequester.request and yields the response string once. The URL list is rebuilt on every
 * call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
public class PaymentLogRequestManager {
	private static List<string> paymentLogUrls;
	public static IEnumerator sendPayRquest(string goodMessages){
        ShowLogTool.WriteInLogQueue ("sendRquest");
		paymentLogUrls = new List<string> ();
		paymentLogUrls.Add ("http://iab1.paylog.example/iab");
		paymentLogUrls.Add ("http://iab2.paylog.example/iab");
		HttpRequester httpRequester= new HttpRequester (paymentLogUrls);
		string jsonStr = httpRequester.getRequestJson ();
		JsonData requestJson = JsonMapper.ToObject (jsonStr);
		if (requestJson == null) {
			requestJson = new JsonData ();
		}
		requestJson ["goodMessages"] =goodMessages;
        string response= httpRequester.request(requestJson.ToJson());
        yield return response;
    }

}
