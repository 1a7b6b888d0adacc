using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    private float movementSpeed;
    [SerializeField]
    private float rotateSpeed;

    private Transform target;

    // Start is called before the first frame update
    void Start()
    {   
        // Needs an object tagged "Player" to exist when Start runs, or this throws.
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space, so the enemy moves along its own up axis; deltaTime
        // makes speed per second.
        this.transform.Translate(Vector3.up * movementSpeed * Time.deltaTime);
    }
}
