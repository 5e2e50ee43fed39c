/*
 * Moves a gas can straight down at a speed that grows over time, and it is removed when it
 * collides. Touching the Player notifies whichever of the two UI managers found at start exist,
 * while touching a rock obstacle destroys both objects.
 */
using UnityEngine;

public class GasCanMove : MonoBehaviour
{
    private uiManager ui;
    private uiManager1 ui1;
    public float speed = 1f;

    void Start()
    {
        // The string must match the method name; the first call comes after 30 seconds.
        InvokeRepeating("IncreaseSpeed", 30f, 30f);
        ui = FindObjectOfType<uiManager>();
      
        if (ui == null)
        {
            Debug.LogError("Ui manager not found");
        }
        ui1 = FindObjectOfType<uiManager1>();
        if (ui1 == null)
        {
            Debug.LogError("Ui manager not found");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes this units per second, so after 60 seconds the can falls at
        // 1.6.
        transform.Translate(new Vector3(0, -1f, 0) * speed * Time.deltaTime);
    }

    void IncreaseSpeed()
    {
        speed += 0.3f;
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (ui != null)
            {
                ui.fuelupdated();
                ui.ValueUpdated();
            }
            if (ui1 != null)
            {
                ui1.fuelupdated();
                ui1.ValueUpdated();
            }
            Destroy(gameObject);
        }
        else if (col.gameObject.tag == "rock Obstacle")
        {
            // Both objects are destroyed.
            Destroy(gameObject);
            Destroy(col.gameObject);
        }
    }
}
