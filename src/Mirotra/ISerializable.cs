/*
 * Contract for saving state into a Hashtable and restoring it from one.
 */
using System.Collections;

namespace Mirotra
{
    public interface ISerializable
    {
        Hashtable save_state();
        void restore_state(Hashtable table);
    }
}
