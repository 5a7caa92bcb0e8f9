using UnityEngine;

public class Explosion : MonoBehaviour
{
    Rigidbody[] parts;
    public float radius = 5.0f;
    public float power = 10f;

    // Use this for initialization
    void Start ()
    {
        // Collected once. Rigidbodies added later are neither pushed nor frozen.
        parts = TransformExtensions.GetAllComponentsInChildren<Rigidbody>(gameObject);

        var explosionPos = transform.position;

        foreach (Rigidbody part in parts)
        {
            // A single Force-mode call acts for only one physics step, so power must be large.
            part.AddExplosionForce(power, explosionPos, radius, 0.0f, ForceMode.Force);    
        }
    }

    // Update is called once per frame
    void Update ()
    {
        foreach (Rigidbody part in parts)
        {
            // Pieces that drop below 0.1 are frozen in place.
            if (part.transform.position.y < 0.1f)
            {
                part.isKinematic = true;
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        // Draw a red sphere at the transform's position
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
