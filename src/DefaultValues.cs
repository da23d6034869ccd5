/*
 * Declares a partial class with a public parameterless constructor that runs no code.
 */
using System.Windows.Forms;

namespace IxtaBex {
    public partial class DefaultValues {
        public DefaultValues() {
        }
    }
}
