// Stand-in for the COM object FuncStorage.FuncStorage that MainForm creates by ProgID. There is no
// COM here; Interaction.CreateObject finds this class by its ProgId. Nothing of it is called.
using System.Runtime.InteropServices;

namespace FuncStorage {
    [ProgId("FuncStorage.FuncStorage")]
    public class FuncStorage {
    }
}
