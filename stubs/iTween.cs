// Stand-in for the iTween animation script: MoveTo moves the object in a straight line to
// "position" over "time" seconds of the clock and ends exactly there. Every ease type runs linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutQuint,
        easeInOutBack
    }

    Vector3 from, to;
    float startTime, time;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// A new move replaces the one the object is making.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        DestroyImmediate(target.GetComponent<iTween>());
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = System.Convert.ToSingle(args["time"]);
        tween.startTime = Time.time;
    }

    void Update()
    {
        float done = time <= 0 ? 1f : System.Math.Min(1f, (Time.time - startTime) / time);
        transform.position = from + (to - from) * done;
        if (done >= 1f)
        {
            Destroy(this);
        }
    }
}
