/*
 * Declares the id, marshal and unmarshal contract for objects serialised through VarData.
 */
using UnityEngine;

namespace dllstream
{
    public interface IVarData
    {
        uint GetId();
        VarData Marshal(VarData stream);
        void Unmarshal(VarData stream);
    }
}
