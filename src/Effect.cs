/*
 * Destroys its own GameObject two seconds after Start.
 */
using  UnityEngine;
public class Effect : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 2);
    }
}
