/*
 * Drives one ragdoll player: it jumps toward the ball, swings the arm on a hinge motor, catches
 * the ball when the hand gets close, and rights the body while on the ground. Jump starts the arm
 * swing and schedules ThrowBall half a second later. ThrowBall reverses the motor and schedules
 * TurnOffMotor another half second on, so the arm swings out, swings back, then hangs loose. AI
 * players call Jump on a repeating timer, while human players reach Jump and ThrowBall through
 * GameManager. The grounded flag is set here by collisions and triggers and also by GroundCheck,
 * and it gates both the jump force and the self-righting.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    //Elements
    public Rigidbody2D thisRigidbody;
    public HingeJoint2D hingeJoint2D;
    public Transform hand;
    public float angleZ;

    //Stats
    [Header("Elements")]
    public SpriteRenderer body;
    public SpriteRenderer arm;
    public Team team;
    public Role role;
    public bool isAI;
    public bool hasBall;
    public bool isCharacterSelect;

    public float jumpHeight = 500;
    public float motorSpeed = 400;
    public float standUpSpeed = 10;
    public float maxAngularVelocity = 50;
    public float timeUpdateAI = 2;
    public bool grounded = true;


    /// <summary>
    /// Working copy of the hinge motor. JointMotor2D is a struct, so changes only take effect once
    /// it is assigned back to hingeJoint2D.motor.
    /// </summary>
    private JointMotor2D m_Motor2D;
    private Transform m_ThisTransform;
    private Vector3 m_StartPos;

    void Awake()
    {
        m_ThisTransform = transform;
        m_Motor2D = hingeJoint2D.motor;
        // Start position is captured once and restored by Reset at each kickoff.
        m_StartPos = transform.position;
    }

    public void SetupSkin()
    {
        // In one-player matches the right team is the player's side and wears the chosen skin. The
        // AI left team, and both teams in two-player, get random skins.
        if(GameManager.Instance.gamemode == GameMode.TwoPlayer)
        {
            RandomSkin();
        } else
        {
            if(team == Team.Right)
            {
                SetSkin(SkinManager.Instance.currentSkin);
            }
            else
            {
                RandomSkin();
            }
        }
    }


    public void RandomSkin()
    {
        Skin skin = SkinManager.Instance.RandomSkin(role, team);
        body.sprite = skin.body;
        arm.sprite = skin.arm;
    }

    public void SetSkin(int id)
    {
        Skin skin = SkinManager.Instance.GetSkin(role, team, id);
        body.sprite = skin.body;
        arm.sprite = skin.arm;
    }


    private void OnEnable()
    {
        // The first AI jump comes timeUpdateAI seconds after enabling, then repeats at that
        // interval. With the default of 2 that is at 2 s, 4 s, 6 s of scaled time.
        InvokeRepeating("UpdateAI", timeUpdateAI, timeUpdateAI);
    }

    private void OnDisable()
    {
        // Stops the AI timer along with any pending ThrowBall or TurnOffMotor call on this
        // component.
        CancelInvoke();
    }

    private void UpdateAI()
    {
        if (isCharacterSelect)
            return;

        if (!isAI)
            return;

        if (GameManager.Instance.gamestate != GameState.GamePlay)
            return;

        Jump();
    }

    public void Reset()
    {
        m_ThisTransform.position = m_StartPos;
        m_ThisTransform.rotation = new Quaternion(0, 0, 0, 0);
        thisRigidbody.velocity = Vector2.zero;
        thisRigidbody.angularVelocity = 0;
        hasBall = false;
    }

    public void Jump()
    {
        // The push leans toward the ball. (1,4) normalized is about (0.24, 0.97), so with
        // jumpHeight 500 the force is about (121, 485), mirrored on x when the ball is to the
        // left.
        Vector2 force = new Vector2(1, 4);

        float ballX = GameManager.Instance.currentBall.transform.position.x;
        if(m_ThisTransform.position.x > ballX)
        {
            force = new Vector2(-1, 4);
        } else
        {
            force = new Vector2(1, 4);
        }
        force.Normalize();

        if (grounded)
        {
            // Only a grounded body gets the push; in the air the arm still swings.
            thisRigidbody.AddForce(jumpHeight * force);
        }

        if (team == Team.Left)
        {
            // The two teams face opposite ways, so the motor direction is mirrored per team;
            // ResetArm uses the opposite signs.
            m_Motor2D.motorSpeed = -motorSpeed;
        }
        else
        {
            m_Motor2D.motorSpeed = motorSpeed;
        }

        hingeJoint2D.useMotor = true;
        hingeJoint2D.motor = m_Motor2D;

        if (grounded)
            grounded = false;

        // Restarting the timer keeps the arm raised until 0.5 s after the last press when jumps
        // come in quick succession.
        CancelInvoke("ThrowBall");
        Invoke("ThrowBall", 0.5f);
    }

    public void ThrowBall()
    {
        // The arm swings back whether or not the ball is held; holding the ball only adds the
        // release through OnThrow.
        ResetArm();
        if (hasBall)
        {
            Ball ball = GameManager.Instance.currentBall;
            ball.OnThrow(team);
        }
       
    }

    void ResetArm()
    {
        if (team == Team.Left)
        {
            m_Motor2D.motorSpeed = motorSpeed;
        }
        else
        {
            m_Motor2D.motorSpeed = -motorSpeed;
        }

        hingeJoint2D.motor = m_Motor2D;
        Invoke("TurnOffMotor", 0.5f);
    }


    void TurnOffMotor()
    {
        hingeJoint2D.useMotor = false;
    }

    void FixedUpdate()
    {
        if (isCharacterSelect)
            return;

        if (grounded)
        {
           // Euler z runs from 0 to 360, so 20–180 means tilted one way and 180–340 the other, and
           // within 20 degrees of upright the physics is left alone. Example: at 45 degrees the
           // body is spun at -200 deg/s back toward 0.
           angleZ = m_ThisTransform.rotation.eulerAngles.z;

            float speed = 1;

            if (angleZ > 20 && angleZ < 180)
            {
                speed = angleZ / 10;
                thisRigidbody.angularVelocity = -200;
            }
            else if (angleZ > 180 && angleZ < 340)
            {
                speed = (360 - angleZ) / 10;
                thisRigidbody.angularVelocity = 200;
            }



            // Caps spin at ±200 in either direction, which also limits spin the physics produced
            // inside the upright zone.
            float maxSpeed = 200;
            if(thisRigidbody.angularVelocity > maxSpeed)
            {
                thisRigidbody.angularVelocity = maxSpeed;
            }
            if (thisRigidbody.angularVelocity < -maxSpeed)
            {
                thisRigidbody.angularVelocity = -maxSpeed;
            }
        }
    }

    void Update()
    {
        if (isCharacterSelect)
            return;

        Ball ball = GameManager.Instance.currentBall;
        Vector3 ballPos = ball.Position();

        // A player can catch only when not already holding the ball and when the ball's
        // teamCatching is not its own team, so teammates do not take it from each other.
        if(!hasBall && (ball.teamCatching != team))
        {
            if (Vector3.Distance(ballPos, hand.position) < 0.8f)
            {
                //DoAction
                ball.OnCatch(hand ,team);
                hasBall = true;
            }
        }

        // Holding ends once the ball is more than 0.8 units from the hand, for example after a
        // throw or a knock.
        if (hasBall && Vector3.Distance(ballPos, hand.position) > 0.8f)
        {
            hasBall = false;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (isCharacterSelect)
            return;

        if (col.gameObject.CompareTag("Ground"))
        {
            grounded = true;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (isCharacterSelect)
            return;

        // Sets grounded again on every physics step while a ground trigger overlaps, so an exit
        // reported by another collider does not leave the flag false.
        if (col.gameObject.CompareTag("Ground"))
        {
            grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (isCharacterSelect)
            return;

        if (col.gameObject.CompareTag("Ground"))
        {
            grounded = false;
        }
    }
}
