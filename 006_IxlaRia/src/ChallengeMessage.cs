using System;
using UnityEngine;

[Serializable]
public class ChallengeMessage
{
    public String Event;
    public String PlayerMetadata;
    public String Id;
    
    public ChallengeMessage()
    {
    }
    
    public String Serialize()
    {
        return JsonUtility.ToJson(this);
    }
    
    public static String BuildChallengeMessage(String challengeEvent, String playerMetadata, String id)
    {
        ChallengeMessage message = new ChallengeMessage()
        {
            Event = challengeEvent,
            PlayerMetadata = playerMetadata,
            Id = id
        };
        return message.Serialize();
    }
    
    public static ChallengeMessage DeserializeChallengeMessage(String text)
    {
        ChallengeMessage message = JsonUtility.FromJson<ChallengeMessage>(text);
        return message;
    }
    
    public override string ToString()
    {
        return "ChallengeMessage : [" + Event + "] : PlayerMeta [" + PlayerMetadata + "]";
    }
}
