using UnityEngine;

public class SwarmCenter : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // A random start heading keeps several centres out of step.
        transform.Rotate(new Vector3(0f, Random.Range(0f, 360f), 0f));
    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per second.
        transform.Rotate(new Vector3(0f, speed * Time.deltaTime, 0f));
    }
}
