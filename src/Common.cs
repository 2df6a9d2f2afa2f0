/*
 * Holds the current level number shared across scenes through a static field.
 */
using UnityEngine;

public class Common
{

    public static int cur_lv = 1;

}
