/*
 * An unopened pack: a PackTypeId string and a list of BoosterPackContents structs.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class UnopenedBoosterPack {
        public string PackTypeId;
        public List<BoosterPackContents> Contents;
    }
}
