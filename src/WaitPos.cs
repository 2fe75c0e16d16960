/*
 * A waiting slot beside the fight area (At_A_Time levels): InstatiateAI parks an AI fighter here
 * until its turn to attack.
 */
using UnityEngine;

public class WaitPos : MonoBehaviour
{
    public enum SlotStatus
    {
        Free,
        Occupied
    }

    public SlotStatus Slot_Status;
    public GameObject CurrentObj;
}
