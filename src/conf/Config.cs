/*
 * Holds two static config tables and loads them together. ReadAll loads both in one call and
 * returns true, while the ReadFile coroutine loads them from one path in sequence, waiting for
 * TSound to finish before TUi starts.
 */
using System.Collections;
using UnityEngine;

namespace conf
{
    public class Config
    {
        public static mTSound TSound = new mTSound();
        public static mTUi TUi = new mTUi();

        public static bool ReadAll()
        {
            TSound.ReadAll();
            TUi.ReadAll();
            return true;
        }

        public static IEnumerator ReadFile(MonoBehaviour v, string path)
        {
            yield return v.StartCoroutine(TSound.ReadFile(path));
            yield return v.StartCoroutine(TUi.ReadFile(path));
        }
    }
}
