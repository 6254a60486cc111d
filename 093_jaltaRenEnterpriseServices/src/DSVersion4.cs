/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
using System.Data.SqlClient;

namespace jaltaRen.EnterpriseServices {
    public class DSVersion4 {
        public DSVersion4() {
        }
    }
}
