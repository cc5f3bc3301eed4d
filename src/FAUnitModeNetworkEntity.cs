/*
 * Plain Unity component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class FAUnitModeNetworkEntity : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
