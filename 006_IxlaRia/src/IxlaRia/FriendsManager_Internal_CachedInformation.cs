/*
 * Plain containers for cached friend data. Each friend has one flag, held in a dictionary keyed by
 * string that starts empty.
 */
using System.Collections.Generic;

namespace IxlaRia
{
    public class FriendCachedInformation
    {
        public bool IsCoppaCompliant;

        public FriendCachedInformation(bool isCoppaCompliant)
        {
            IsCoppaCompliant = isCoppaCompliant;
        }  
    }

    public class FriendsCachedInformation
    {
        public Dictionary<string, FriendCachedInformation> InfoMap;
        
        public FriendsCachedInformation()
        {
            InfoMap = new Dictionary<string, FriendCachedInformation>();
        } 
    }
}
