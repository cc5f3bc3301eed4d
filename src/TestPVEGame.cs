/*
 * MonoBehaviour holding only a private chapter number and a creation flag, with no methods.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using JalveDex;

public class TestPVEGame : MonoBehaviour
{

    int nLastChapter = 0;

    bool IsCreate = false;
}
