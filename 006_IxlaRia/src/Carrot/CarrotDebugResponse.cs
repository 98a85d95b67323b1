/*
 * Keeps a bounded set of named text slots, each a CarrotSimpleTextLog registered with the
 * multi-log system so it shows as its own log. SetText finds a slot by name, or creates and
 * attaches one, then overwrites its text and stamps the update time. When the count passes
 * MaxResponses, the least recently updated slots are dropped.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Carrot
{
	[AddComponentMenu("Carrot/Cheats/Carrot Debug Response")]
	public class CarrotDebugResponse : SingletonMonoBehaviour<CarrotDebugResponse> 
	{
		protected class Response
		{
			/// <summary>
			/// Holds the Time.time of creation or of the last SetText. ConstrainResponseCount
			/// evicts slots by this value.
			/// </summary>
			public float LastUpdateTime;
			
			private CarrotSimpleTextLog SimpleLog;
			
			public Response(string name)
			{
				SimpleLog = new CarrotSimpleTextLog(name);
				LastUpdateTime = Time.time;
			}
			
			public string Name
			{
				get
				{
					return SimpleLog.Name;
				}
			}
			
			public void Attach()
			{
				SimpleLog.Attach();
			}
			
			public void Detach()
			{
				SimpleLog.Detach();
			}
			
			public void SetText(string text)
			{
				SimpleLog.Text = text;
				LastUpdateTime = Time.time;
			}
		};
			
		List<Response> Responses = new List<Response>();
		public int MaxResponses = 10;
		
		public void Start()
		{
		}

		protected override void OnDestroy()
		{
			foreach(Response response in Responses)
			{
				response.Detach();
			}
		}
		
		public void SetText(string name, string text)
		{
			if(Debug.isDebugBuild)
			{
				Response response = Find(name);
			
				if(response == null)
				{
					response = CreateNewResponse(name);
				}
				
				if(response != null)
				{
					response.SetText(text);
				}
			}
		}
		
		private Response CreateNewResponse(string name)
		{
			Response newResponse = new Response(name);
			newResponse.Attach();
			
			Responses.Add(newResponse);
			
			ConstrainResponseCount();
			
			return newResponse;
		}
		
		private void ConstrainResponseCount()
		{
			if(Responses.Count > MaxResponses)
			{
				// An ascending sort puts the stalest slot at index 0. With MaxResponses 10,
				// creating an 11th slot removes the one updated longest ago.
				Responses.Sort(	delegate(Response resp1, Response resp2) 
				{ 
					return resp1.LastUpdateTime.CompareTo(resp2.LastUpdateTime);
				} );
				
				while(Responses.Count > MaxResponses)
				{
					Responses.RemoveAt(0);
				}
			}
		}
		
		private Response Find(string name)
		{
			return Responses.Find( delegate(Response response) 
			{ 
				return response.Name == name;
			} );
		}
	}
}
