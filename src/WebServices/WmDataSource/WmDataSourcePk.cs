/*
 * Key object holding a data source name, which converts implicitly to the like-named
 * GroupLevelAccess type.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {
    [System.Xml.Serialization.SoapTypeAttribute("WmDataSourcePk", "http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourcePk {

        public string name;
        /// <summary>
        /// Copies name into a new object on each use, and a null rhs throws NullReferenceException.
        /// </summary>
        public static implicit operator GroupLevelAccess.WmDataSourcePk (WmDataSourcePk rhs)
        {
            GroupLevelAccess.WmDataSourcePk retval = new GroupLevelAccess.WmDataSourcePk ();
            retval.name = rhs.name;
            return retval;
        }
    }
}
