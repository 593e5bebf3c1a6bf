/*
 * Drives the player tank: each frame, input turns and moves it, a fire press spawns a bullet,
 * trigger contacts collect gold and collisions with enemies drain health. Gold and health feed the
 * UI texts. Reaching maxScore gold or falling to zero health sets gameOver, hides the enemies
 * group and shows the win or loss text. After gameOver, Update counts five seconds and then loads
 * scene index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour
{
    public float speed;
    public float rotSpeed;
    private Rigidbody rb;
    public float bulletSpeed;
    public GameObject bulletPrefab;
    /// <summary>
    /// Fire axis value from the previous physics step; a shot fires only when the axis rises from
    /// zero, so holding the button down fires once.
    /// </summary>
    private float previousValueOfFireAxis;
    private float health;
    private int gold;
    public Text healthText;
    public Text goldText;
    public Text winText;
    public Text lostText;
    public GameObject enemies;
    private float timer;
    private bool gameOver;
    private int maxScore = 20;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.angularDrag = 1.0f;
        // Heavy drag quickly damps any velocity the body picks up, such as from collisions, since
        // movement comes from Translate in Update.
        rb.drag = 100.0f;
        health = 100.0f;
        gold = 0;
        healthText.text = "HP: " + health.ToString();
        goldText.text = "Gold: " + gold.ToString() + " / " + maxScore.ToString();
        winText.text = string.Empty;
        lostText.text = string.Empty;
        timer = 0.0f;
        gameOver = false;
    }

    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        // Zeroing pitch and roll each frame keeps collisions from tipping the tank; only the yaw
        // is kept.
        transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f); 
        transform.Rotate(0.0f, moveHorizontal * rotSpeed * Time.deltaTime, 0.0f);
        transform.Translate(0.0f, 0.0f, moveVertical * speed * Time.deltaTime); // Translate along the tank's forward axis locally

        if (gameOver) // if game over goes back to main menu after 5 seconds
        {
            if (timer < 5.0f)
            {
                timer += Time.deltaTime;
            }
            else
            {
                Application.LoadLevel(0);
            }
        }
    }

    void FixedUpdate()
    {
        if (previousValueOfFireAxis == 0.0f && Input.GetAxis("Fire1") > 0.0f)
        {
            GameObject newBullet = Instantiate(bulletPrefab);
            newBullet.transform.position = transform.position;
            newBullet.transform.rotation = transform.rotation;
            // the bullet's velocity will be equal to the current forward axis of the tank
            // multiplied by the magnitude of the bulletSpeed vector
            Vector3 forceDir = transform.forward;

            Rigidbody bulletBody = newBullet.GetComponent<Rigidbody>();
            // Velocity is set directly rather than by force, so bulletSpeed is the speed along the
            // tank's facing.
            bulletBody.velocity = forceDir * bulletSpeed;
        }
        previousValueOfFireAxis = Input.GetAxis("Fire1");
    }

    void Damage() // collision with enemy decreases health points
    {
        // Each enemy hit costs 2 HP, so starting from 100 the fiftieth hit brings health to 0 and
        // ends the game.
        health -= 2.0f;
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameOver)
        {
            return; // exit the function if game is over
        }

        if (other.gameObject.CompareTag("Gold")) // collection of gold items
        {
            other.gameObject.SetActive(false);
            ++gold;
            goldText.text = "Gold: " + gold.ToString() + " / " + maxScore.ToString();
            Destroy(other.gameObject);
        }

        // This runs after every trigger contact, not only gold pickups; with maxScore 20, the
        // twentieth gold wins.
        if (gold >= maxScore)
        {
            winText.text = "Congratulations!\n You Won!";
            gameOver = true;
            healthText.text = string.Empty;
            goldText.text = string.Empty;
            enemies.SetActive(false);
        }

    }

    void OnCollisionEnter(Collision impact)
    {
        if (gameOver)
        {
            return;
        }

        if (impact.gameObject.CompareTag("Enemy"))
        {
            Damage();
            healthText.text = "HP: " + health.ToString();
        }

        if (health <= 0.0f)
        {
            healthText.text = string.Empty;
            goldText.text = string.Empty;
            lostText.text = "Game Over.\nYou Lost.";
            gameOver = true;
            enemies.SetActive(false);
        }
    }
}
