/*
 * Answers a localized-text request by loading the whole localization table through the injection
 * binder and copying it into a response. The response is marked Pass when at least one string was
 * copied and Fail otherwise. It is then turned into a JSON-ready dictionary by
 * AutomationObjectParser.
 */
using System.Collections.Generic;
using BravoNor;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.injector.api;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationLocalizedTextRequestHandler
	{
		IInjectionBinder InjectionBinder;
		/// <summary>
		/// Holds the table from the most recent request. Each request loads it again rather than
		/// reusing it.
		/// </summary>
		Dictionary<string, string> StringDictionary;

		public AutomationLocalizedTextRequestHandler(IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
		}

		public IDictionary<string, object> HandleRequest(AutomationLocalizedTextRequest request)
		{
			var responseMessage = new AutomationLocalizedTextResponseContainer(new AutomationLocalizedTextResponse());
			responseMessage.ResponseMessage.LocalizedTextDictionary = new Dictionary<string, string>();

			if (InjectionBinder != null)
			{
				var localizationMapper = InjectionBinder.GetInstance<LocalizationMapper>();
				StringDictionary = localizationMapper.LoadLocalizedStrings();

				if (StringDictionary != null)
				{
					foreach (var keyValuePair in StringDictionary)
					{
						responseMessage.ResponseMessage.LocalizedTextDictionary.Add(keyValuePair.Key, keyValuePair.Value);
					}
				}
			}

			// A missing binder, a null table and an empty table all end up here with the same Fail
			// result.
			if (responseMessage.ResponseMessage.LocalizedTextDictionary.Count > 0)
			{
				responseMessage.ResponseMessage.Result = "Pass";
			}
			else
			{
				responseMessage.ResponseMessage.Result = "Fail";
				responseMessage.ResponseMessage.ResultMessage = "Unable to get localized text";
			}

			return ConvertResponse(responseMessage);
		}

		/// <summary>
		/// Returns null only for a null container. Otherwise the container's public fields and
		/// properties become keys, with ResponseMessage as a nested dictionary.
		/// </summary>
		private IDictionary<string, object> ConvertResponse(AutomationLocalizedTextResponseContainer responseMessage)
		{
			IDictionary<string, object> response = null;

			if (responseMessage != null)
			{
				response = AutomationObjectParser.ToJsonDictionary(responseMessage);
			}

			return response;
		}
	}



	public class AutomationLocalizedTextResponseContainer
	{
		public AutomationLocalizedTextResponse ResponseMessage;
		public AutomationLocalizedTextResponseContainer(AutomationLocalizedTextResponse responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}

	public class AutomationLocalizedTextResponse
	{
		/// <summary>
		/// Holds the enum name GetLocalizedText, and the field name, spelled as it stands, becomes
		/// the key in the JSON.
		/// </summary>
		public string ResquestType;
		public string Result;
		/// <summary>
		/// Starts empty, so a Pass response carries an empty message rather than null.
		/// </summary>
		public string ResultMessage = string.Empty;
		public Dictionary<string, string> LocalizedTextDictionary;

		public AutomationLocalizedTextResponse()
		{
			ResquestType = AutomationRequestType.GetLocalizedText.ToString();
		}
	}
}
