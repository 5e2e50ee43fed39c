using UnityEngine;

public class obstacleMove : MonoBehaviour
{
    private bool fuelOver;
    private float speed = 1f;

    void Start()
    {
        // Initial increase after 30 seconds, and then every 30 seconds
        InvokeRepeating("IncreaseSpeed", 30f, 30f);
    }

    // Update is called once per frame
    void Update()
    {
        fuelOver = false;
        transform.Translate(new Vector3(0, -1f, 0) * speed * Time.deltaTime);
    }

    void IncreaseSpeed()
    {
        // This grows faster than the cans' 0.3 steps: after 60 s obstacles move at 1.8, cans at
        // 1.6.
        speed += 0.4f;
    }
}
