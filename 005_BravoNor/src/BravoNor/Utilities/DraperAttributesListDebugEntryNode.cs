/*
 * Debug list node that shows the current attributes from the builder as "key : value" lines.
 */
using BravoNor.Utilities;
using BravoNor.Draper;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class DraperAttributesListDebugEntryNode : DetailListDebugEntryNode
    {
        private readonly DraperAttributesBuilderInterface DraperAttributesBuilder;

        public DraperAttributesListDebugEntryNode( DraperAttributesBuilderInterface draperAttributesBuilder)
        {
            this.DraperAttributesBuilder = draperAttributesBuilder;
        }

        /// <summary>
        /// The attributes are rebuilt on every call. The SortedList keys on the whole formatted
        /// line, so lines come back ordered by the default string comparer, which in effect sorts
        /// by key. An identical line appearing twice would make Add throw.
        /// </summary>
        public override IList<string> GetDetails()
        {
            var details = new SortedList<string, string>();
            var draperAttributes = this.DraperAttributesBuilder.BuildCurrentAttributes();
            foreach (var draperAttribute in draperAttributes)
            {
                var data = string.Format("{0} : {1}", draperAttribute.Key, draperAttribute.Value);
                details.Add(data, data);
            }

            return details.Values;
        }
    }
}
