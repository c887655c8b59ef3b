/*
 * Scrolls a ground piece toward -z and moves it 70 units ahead once it reaches -35, e.g. from
 * -35.02 to 34.98.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{
    [SerializeField] private float Speed =2;

    private void Update()
    {
        transform.position +=Vector3.back*Time.deltaTime*Speed;
        Change();
    }

    void Change()
    {
        if(transform.position.z <=-35)
        {
            transform.position+=new Vector3(0,0,70);
        }
    }
}
