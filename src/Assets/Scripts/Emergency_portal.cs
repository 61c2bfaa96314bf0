using UnityEngine;
using UnityEngine.SceneManagement;

public class Emergency_portal : MonoBehaviour
{
    public GameObject _out;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            // Only objects tagged Player are moved, and _out must be assigned or entering the
            // trigger throws.
            coll.transform.position = _out.transform.position;
        }
    }
}
