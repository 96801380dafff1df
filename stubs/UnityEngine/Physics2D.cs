// Stand-in for the Unity engine: 2D bodies under gravity, solid boxes that stop them, and trigger boxes that report overlaps.
using System.Collections.Generic;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
}

public class Collider2D : Behaviour
{
    public bool isTrigger;

    internal Rigidbody2D body
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() != null)
                    return t.GetComponent<Rigidbody2D>();
            return null;
        }
    }
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);

    internal bool Overlaps(BoxCollider2D other, Vector2 at)
    {
        Vector2 d = at - other.transform.position;
        return System.Math.Abs(d.x) * 2 < size.x + other.size.x && System.Math.Abs(d.y) * 2 < size.y + other.size.y;
    }
}

public static class Physics2D
{
    public static Vector2 gravity = new Vector2(0, -9.81f);
    private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

    internal static void Step(float delta)
    {
        List<BoxCollider2D> boxes = new List<BoxCollider2D>();
        foreach (GameObject obj in Engine.objects)
            if (obj.activeInHierarchy && obj.GetComponent<BoxCollider2D>() != null)
                boxes.Add(obj.GetComponent<BoxCollider2D>());
        foreach (GameObject obj in Engine.objects)
        {
            Rigidbody2D rb = obj.GetComponent<Rigidbody2D>();
            if (rb == null || !obj.activeInHierarchy)
                continue;
            rb.velocity = rb.velocity + gravity * (rb.gravityScale * delta);
            Vector2 next = obj.transform.position + rb.velocity * delta;
            BoxCollider2D own = obj.GetComponent<BoxCollider2D>();
            bool blocked = false;
            if (own != null)
                foreach (BoxCollider2D box in boxes)
                    if (!box.isTrigger && box.body == null && own.Overlaps(box, next) && !own.Overlaps(box, obj.transform.position))
                        blocked = true;
            if (blocked)
                rb.velocity = Vector2.zero;
            else
                obj.transform.position = next;
        }
        HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
            {
                BoxCollider2D a = boxes[i], b = boxes[j];
                if ((a.isTrigger || b.isTrigger) && a.body != b.body && a.Overlaps(b, a.transform.position))
                {
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                }
            }
        touching = now;
    }
}
