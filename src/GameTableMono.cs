/*
 * Loads the three game tables in Awake. While GData._UpdataCoin is set, it calls GData.Save once
 * every 60 seconds.
 */
using UnityEngine;

public class GameTableMono : MonoBehaviour
{
    private float _savetime = 60;

    private void Awake()
    {
        Game0Data.Init();
        Game5Data.Init();
        Game7Data.Init();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (GData._UpdataCoin)
        {
            // The countdown pauses while the flag is false; it does not reset.
            _savetime -= Time.deltaTime;
            if (_savetime < 0)
            {
                // Reset to exactly 60, so any time that ran past zero is dropped.
                _savetime = 60;
                GData.Save();
            }
        }
    }
}
