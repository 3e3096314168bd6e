/*
 * Drives the runner character. Every frame it reads the ground and ceiling checkers, handles jump,
 * held-jump boost and slide input, updates the animator, and pulls the body back toward a
 * horizontal anchor. Awake places the character near the left screen edge and creates that anchor
 * under TileGenerator's transform, so TileGenerator.Instance must already be set when this Awake
 * runs.
 */
using UnityEngine;

[RequireComponent(typeof(InputControl))]

public class CharacterControl : MonoBehaviour
{
    [SerializeField]
    private float RecoverSpeed=10;

    [SerializeField]
    private float MaxAirControl =.5f;

    bool IsGrounded;
    Animator animatorController;
    Rigidbody2D rigidBody;
    /// <summary>
    /// An empty object marking the x position the character recovers toward.
    /// </summary>
    GameObject GravitationPoint;

    [SerializeField]
    InputControl inputControl;

    /// <summary>
    /// Seconds of held-jump boost used in the current jump, capped by MaxAirControl.
    /// </summary>
    float currentAirControl;
    bool HasAirControl;
    [SerializeField]
    float JumpImpulse;

    [SerializeField]
    AreaChecker GroundCheck;

    [SerializeField]
    AreaChecker TopChecker;

    void Awake()
    {
        float screenX = Camera.main.orthographicSize * Camera.main.aspect;
        // Places the character 3.2 units in from the left edge of the orthographic view and 2
        // units up.
        transform.position = new Vector3(-screenX+3.2f,2, 0);
        rigidBody=GetComponent<Rigidbody2D>();
        animatorController=GetComponent<Animator>();
        GravitationPoint =new GameObject();
        GravitationPoint.transform.position=transform.position;
        GravitationPoint.name="Gravitation Point";
        // Parenting makes the anchor follow the tile generator's transform instead of staying at a
        // fixed world point.
        GravitationPoint.transform.parent=TileGenerator.Instance.transform;
    }


    void Start()
    {  
        inputControl.BindActionToKey("jump",KeyCode.UpArrow);
        inputControl.BindActionToKey("jump",KeyCode.W);
        inputControl.BindActionToKey("slide",KeyCode.DownArrow);
        inputControl.BindActionToKey("slide",KeyCode.S);
    }

    // Update is called once per frame
    void Update()
    {

        animatorController.SetFloat("speed",GameManager.SpeedMultiplier);
        
        // Leaving the ground sensor ungrounds the character at once, but landing only counts once
        // vertical velocity is no longer upward (see SetOnGround).
        if(GroundCheck.GetAreaStatus())
        {
            SetOnGround();
        }else
        {
            SetOnAir();
        }

        // A jump needs a fresh press while grounded and no ceiling overhead; HasAirControl then
        // opens the boost branch on later frames.
        if( IsGrounded && inputControl.GetActionDown("jump") && !TopChecker.GetAreaStatus())
        {
            rigidBody.velocity=new Vector2(rigidBody.velocity.x,JumpImpulse);
            animatorController.SetTrigger("jump");
            HasAirControl=true;
            SetOnAir();
        }
        else if (inputControl.GetAction("jump") && HasAirControl && currentAirControl<MaxAirControl && !TopChecker.GetAreaStatus())     
        {
            currentAirControl+=Time.deltaTime;
            rigidBody.velocity=new Vector2(rigidBody.velocity.x,JumpImpulse);
        }
        else if (!inputControl.GetAction("jump"))
        {
            HasAirControl=false;
        }

        if(IsGrounded && inputControl.GetActionAny("slide"))
        {
            animatorController.SetBool("slide",true);
        }
        else
        {
            animatorController.SetBool("slide",false);
        } 
        
        // If pushed behind the anchor, the character moves forward at RecoverSpeed. Otherwise
        // horizontal velocity is zeroed, so it never advances past the anchor on its own.
        if( GravitationPoint.transform.position.x > transform.position.x)
        {
            rigidBody.velocity=new Vector2(RecoverSpeed,rigidBody.velocity.y);
        }
        else
        {
            rigidBody.velocity=new Vector2(0,rigidBody.velocity.y);
        }

        // Tells the animator whether there is headroom to stand.
        CanStandUp(!TopChecker.GetAreaStatus());
    }

    void CanStandUp(bool status)
    {
        animatorController.SetBool("canStand",status);
    }

    public void SetOnGround()
    {
       // Ignored while rising, so a ground sensor still touching at the start of a jump does not
       // cancel the jump.
       if(GetComponent<Rigidbody2D>().velocity.y<=0){
        IsGrounded = true;
        animatorController.SetBool("grounded", true);
        currentAirControl=0;
        HasAirControl=false;
        }
    }

    public void SetOnAir()
    {
        IsGrounded=false;
        animatorController.SetBool( "grounded", false);
    }
}
