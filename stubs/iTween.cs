// Stand-in for the iTween tween asset: sets the tween's end state (x position, scale) at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 position = target.transform.localPosition;
        // Only x is read, into localPosition; iTween reads y, z too, in world space by default.
        position.x = Convert.ToSingle(args["x"]);
        target.transform.localPosition = position;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 scale = target.transform.localScale;
        scale.x = Convert.ToSingle(args["x"]);
        scale.y = Convert.ToSingle(args["y"]);
        target.transform.localScale = scale;
    }
}
