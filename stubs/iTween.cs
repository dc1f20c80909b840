// Stand-in for the iTween tween library (outside code): no animation runs; a punch is logged on
// its target.
using System.Collections;
using UnityEngine;

public class iTween
{
    // Pairs of name and value.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void PunchScale(GameObject target, Hashtable args)
    {
        Debug.Log($"iTween: PunchScale {target.name} x {args["x"]} y {args["y"]} time {args["time"]}");
    }
}
