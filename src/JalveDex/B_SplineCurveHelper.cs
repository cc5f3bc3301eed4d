/*
 * Holds private fields for an OffsetCurveConfig and for start and end points, while its
 * constructor and Tick have empty bodies.
 */
using UnityEngine;

namespace JalveDex
{
    public class B_SplineCurveHelper 
    {
        private OffsetCurveConfig m_pConfig;
        private Vector3 m_StartPoint;
        private Vector3 m_EndPoint;

        public B_SplineCurveHelper() 
        {
           
        }

        public void Tick(float deltaTime)
        {

        }

      
    }
}
