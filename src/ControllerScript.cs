/*
 * Moves the player character: FixedUpdate samples a ground circle at groundCheck and sets velocity
 * from input, while Update spends jumps against that grounded flag and pushes upward on Space.
 * Ability flags come in through write-only properties that do not touch the Animator, so
 * UpdateAnimation must be called after setting them. While InputEnabled is false, movement and
 * jumping stop.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {

	/// <summary>
	/// Jumps spent since the last landing: reset to 0 on landing, capped at 2 with wings and 1
	/// without.
	/// </summary>
	public int jumpCount;    
	/// <summary>
	/// Makes the landing reset run once per landing rather than every grounded frame; it goes back
	/// to 0 whenever airborne.
	/// </summary>
	public int groundCheckCount;
    public float maxSpeed = 10f;    
    public Transform groundCheck;
    public LayerMask whatIsGround;
    public RuntimeAnimatorController normalAnimation;
    public RuntimeAnimatorController wingsAnimation;
    public RuntimeAnimatorController flyAnimation;
    public RuntimeAnimatorController pushAnimation;
    public RuntimeAnimatorController hornsAnimation;
    public RuntimeAnimatorController pushwingsAnimation;
    
	private bool facingRight = true;
    private bool inputEnabled = true;

    private Animator anim;
    private float groundRadius = 0.2f;
    private bool grounded;
    private bool jumpPress;
    private bool hasDoubleJump;
    private bool hasFly;
    private bool strong;
    private bool hasHorns;
    public float jumpForce = 45000;

    public bool HasStrong {
        private get { return strong; }
        set { strong = value; }
    }
    public bool HasDoubleJump {
        private get { return hasDoubleJump; }
        set { hasDoubleJump = value; }
    }
    public bool HasFly {
        private get { return hasFly; }
        set { hasFly = value; }
    }
    public bool HasHorns {
        private get { return hasHorns; }
        set { hasHorns = value; }
    }
    public bool InputEnabled {
        get { return inputEnabled; }
        set { inputEnabled = value; }
    }

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        anim.runtimeAnimatorController = normalAnimation;
    }

	/// <summary>
	/// Chooses one controller by priority: strength with wings or fly, then strength without horns,
	/// then wings without fly, then horns, then fly, else normal. Example: wings and fly without
	/// strength or horns fail the first four tests and get flyAnimation.
	/// </summary>
	public void UpdateAnimation() {				
		if (this.strong && this.hasDoubleJump ||
         this.strong && hasFly) {
            anim.runtimeAnimatorController = pushwingsAnimation;
        } else if (this.strong && !this.hasHorns) {
            anim.runtimeAnimatorController = pushAnimation;
        } else if (this.hasDoubleJump && !hasFly) {
            anim.runtimeAnimatorController = wingsAnimation;
        } else if (this.hasHorns) {
            anim.runtimeAnimatorController = hornsAnimation;
        } else if (this.hasFly) {
            anim.runtimeAnimatorController = flyAnimation;
        } else {
            anim.runtimeAnimatorController = normalAnimation;
        }
    }
	
	void FixedUpdate () {
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
        this.anim.SetBool("Ground", grounded);

        float move = 0;
		
        if (inputEnabled) {
            // Both axes are overwritten every physics step from input, so any fall speed gathered
            // from gravity is discarded.
            if (hasFly) {
                move = Input.GetAxis("Horizontal");
                float moveY = Input.GetAxis("Vertical");
                rigidbody2D.velocity = new Vector2(move * maxSpeed, moveY * maxSpeed);
            } else {
                move = Input.GetAxis("Horizontal");
                
                // The clip acts as a footstep loop: it starts only on the ground with nonzero
                // input, and stops once airborne or idle.
                if (!audio.isPlaying && grounded) {
                    if (move > 0 || move < 0) {
                        audio.Play();
                    }
                }

                if ((audio.isPlaying && !grounded) || move == 0) {
                    audio.Stop();
                }

                this.anim.SetFloat("Speed", Mathf.Abs(move));
                // Vertical velocity is kept so jumps and falls carry on.
                rigidbody2D.velocity = new Vector2(move * maxSpeed, rigidbody2D.velocity.y);
            }           
            

            if (move > 0 && !facingRight) {
                this.Flip();
            } else if (move < 0 && facingRight) {
                this.Flip();
            }



            
        } else {
            this.anim.SetFloat("Speed", Mathf.Abs(0));
        }
	}
	
	// Update is called once per frame
	void Update () {
        this.anim.SetBool("JumpPress", jumpPress);
        this.anim.SetInteger("JumpCount", jumpCount); 
		
		if (inputEnabled) {
            if (grounded && groundCheckCount < 1){
                jumpCount = 0;
                groundCheckCount++;
            }
            if (!grounded){
                groundCheckCount = 0;
            }
            
            if (hasFly) {
                
            } else {
                // Zeroing velocity first means the second press starts from a standstill, not cut
                // short by the current fall speed.
                if (jumpCount < 2 && Input.GetKeyDown(KeyCode.Space) && hasDoubleJump) {
                    jumpCount++;
                    rigidbody2D.velocity = Vector2.zero;
                    rigidbody2D.AddForce(new Vector2(0, jumpForce));                
                } else if (jumpCount < 1 && Input.GetKeyDown(KeyCode.Space) && !hasDoubleJump) {
                    jumpCount++;
                    rigidbody2D.AddForce(new Vector2(0, jumpForce)); 
                }
            }
			
            // Feeds the Animator's JumpPress flag, which it reads at the start of the next Update.
            if (!hasFly && Input.GetKey(KeyCode.Space) && jumpCount < 2) {
                jumpPress = true;
                Debug.Log("True!");
            } else {
                jumpPress = false;
                Debug.Log("False!");
            }
        } else {
            grounded = true;
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating the local x scale; facingRight tracks the new direction.
    /// </summary>
    private void Flip() {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
