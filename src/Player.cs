/*
 * Handles the player's movement, jumping, animation flags, portrait and damage. Grounded,
 * LeftCheck and RightCheck set isGrounded, isLeft and isRight from child colliders; Jump reads
 * isGrounded, and TakeDamage, called by lava and zombie attacks, lowers health, which the portrait
 * bands then show each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    
    public bool isGrounded;
    public bool isLeft;
    public bool isRight;
    
    public Enemy enemy;
    public Boss boss;
    public Transform player;
    private LayerMask layer;
    public float moveSpeed = 5f;
    public float jumpForce = 5f;
    public float rangeknockback = 10;
    public int side=1;
    public int maxHealth=100;
    private Animator anim;
    public Rigidbody2D rb;

    public List<Sprite> sprites;
    public Image portrait;

    /// <summary>
    /// Also changed directly by HPFountain, which caps it at maxHealth.
    /// </summary>
    public int currentHealth;
    public AudioSource audio;
    void Start()
    {


        currentHealth= maxHealth;
        anim = GetComponent<Animator>();
        
    }
    void FixedUpdate()
    {
        // In FixedUpdate Time.deltaTime is the fixed step, so speed 5 with a step of 0.02 and full
        // input moves 0.1 units per step.
        transform.Translate(Input.GetAxis("Horizontal")*moveSpeed *Time.deltaTime,0,0);

        var localScale = player.localScale;

        // Zero input leaves the last facing unchanged.
        if (Input.GetAxis("Horizontal") < 0)
            localScale.x = -1f;
        if (Input.GetAxis("Horizontal") > 0)
            localScale.x = 1f;

        player.localScale = localScale;
       
    }

    // Update is called once per frame
    void Update()
    {
        Jump();
        if(Input.GetKeyDown(KeyCode.L))
        {
            TakeDamage(10);
            Debug.Log("-10hp");
        }
        // Each band covers ten points: health 55 picks sprites[6] and anything above 90 picks
        // sprites[10], so the list needs at least eleven entries; zero or below shows sprites[0].
        if(currentHealth>=91) portrait.sprite = sprites[10];
        else if(currentHealth>=81) portrait.sprite = sprites[9];
        else if(currentHealth>=71) portrait.sprite = sprites[8];
        else if(currentHealth>=61) portrait.sprite = sprites[7];
        else if(currentHealth>=51) portrait.sprite = sprites[6];
        else if(currentHealth>=41) portrait.sprite = sprites[5];
        else if(currentHealth>=31) portrait.sprite = sprites[4];
        else if(currentHealth>=21) portrait.sprite = sprites[3];
        else if(currentHealth>=11) portrait.sprite = sprites[2];
        else if(currentHealth>=1) portrait.sprite = sprites[1];
        
        else portrait.sprite = sprites[0];

        if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D))
        {

           audio.Play();
        }
        if(Input.GetKey(KeyCode.A)|| Input.GetKey(KeyCode.D))
        {
            
            anim.SetBool("isRunning",true);
         }
         else
           {
              anim.SetBool("isRunning",false);
         }
        if(Input.GetKey(KeyCode.Space) &&  isGrounded == true )
        {
           anim.SetTrigger("jump");
         }
        if(Input.GetKey(KeyCode.Mouse0))
        {
        anim.SetTrigger("atak");
        }
        // GetKeyDown is true only on the press frame, so isLoading is set for that one frame.
        if (Input.GetKeyDown(KeyCode.Mouse1))
        {
            anim.SetBool("isLoading", true);
        }
        else
        {
            anim.SetBool("isLoading", false);
        }

    }
    private void Jump()
    {
        // The impulse is applied only on the frame the button goes down while isGrounded is set.
        if(Input.GetButtonDown ("Jump") &&  isGrounded == true )
        {
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
        }
        else
        {
            return;
        }
    }
    public void TakeDamage(int damage)
    {
       currentHealth-= damage;
       Debug.Log(currentHealth);
        if(currentHealth <= 0)
        {
            // LoadScene switches scenes after the current frame, so the knockback below still
            // runs.
            SceneManager.LoadScene("death");
        }
        // The enemy and the boss each push once, so the pushes add up or cancel: an enemy to the
        // left and a boss to the right give opposite impulses of rangeknockback times mass. Both
        // fields must be assigned.
        if(enemy.transform.position.x < transform.position.x)
        {
            rb.AddForce(transform.right * rangeknockback * rb.mass*side , ForceMode2D.Impulse);}
        
      if(enemy.transform.position.x > transform.position.x)
        {
            rb.AddForce(transform.right * rangeknockback * rb.mass*-side, ForceMode2D.Impulse);}
//------------------------------------------------------------------------------------------------------
      if(boss.transform.position.x < transform.position.x)
        {
            rb.AddForce(transform.right * rangeknockback * rb.mass*side , ForceMode2D.Impulse);}
        
      if(boss.transform.position.x > transform.position.x)
        {
            rb.AddForce(transform.right * rangeknockback * rb.mass*-side, ForceMode2D.Impulse);}
    }
}
