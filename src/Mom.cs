using UnityEngine;

public class Mom : MonoBehaviour
{
    private Animator Mom_Ani;
    private bool Jump = true;
    private Vector3 Mom_Vct;

    void Awake()
    {
        Mom_Ani = transform.Find("Ai_pajama").GetComponent<Animator>();
        // The ray origin is fixed at the Awake position with y 0.5 and does not follow later
        // movement.
        Mom_Vct = new Vector3(transform.position.x, 0.5f, transform.position.z);
    }

    private void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(new Ray(Mom_Vct, transform.forward), out hit, int.MaxValue, 1 << LayerMask.NameToLayer("ObstaclesLayers")))
        {
            if (Vector3.Distance(hit.point, Mom_Vct) < 0.6f)
            {
                if (Jump)
                {
                    // The flag comes back once the nearest obstacle is 0.6 or more away, so the
                    // trigger is set once per obstacle.
                    Jump = !Jump;
                    MomJump();
                }
            }
            else
            {
                Jump = true;
            }
        }
    }

    void MomJump()
    {
        Mom_Ani.SetTrigger("isJump");
    }
}
