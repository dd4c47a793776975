using UnityEngine;
/// <summary>
/// Wobbles its object: every frame the scale it had at Start, plus change on X and Y. Animations
/// tween change to make the object jiggle.
/// </summary>
public class JingleObject : MonoBehaviour
{
    public Vector2 change;
    Vector3 startScale;
    public virtual void Start()
    {
        startScale = transform.localScale;
    }
    public virtual void Update()
    {
        transform.localScale = new Vector3(startScale.x + change.x, startScale.y + change.y, startScale.z);
    }
}
