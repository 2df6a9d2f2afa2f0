/*
 * Save state written as JSON: one flag per level and a teaching flag.
 */
using UnityEngine;

public class Data
{
    public bool[] level_lock_data;
    public bool isTeaching;
}
