using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Draper
{
    /// <summary>
    /// The player's attributes are the user's counters (tags): each tag's name and value.
    /// </summary>
    public class DraperAttributesBuilder : DraperAttributesBuilderInterface
    {
        [Inject]
        public UserService UserService { private get; set; }

        public IDictionary<string, string> BuildCurrentAttributes()
        {
            var attributes = new Dictionary<string, string>();
            foreach (UserTag tag in Enum.GetValues(typeof(UserTag)))
            {
                attributes[tag.ToString()] = UserService.GetTagValue(tag).ToString();
            }
            return attributes;
        }
    }
}
