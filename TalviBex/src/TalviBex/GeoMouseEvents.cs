using System.Windows.Forms;

namespace TalviBex {
}
