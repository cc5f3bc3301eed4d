// Stand-in for UnityEngine.AI.NavMeshDataInstance: a NavMeshData added to the world; Remove takes it out again.
namespace UnityEngine.AI
{
    public partial struct NavMeshDataInstance
    {
        internal NavMeshData m_Data;

        public bool valid => m_Data != null && NavMesh.s_Data.Contains(m_Data);

        public void Remove()
        {
            if (m_Data != null) NavMesh.s_Data.Remove(m_Data);
        }
    }
}
