/*
 * Shared constants for animation and input: animator parameter hashes, input axis and button
 * names, tag strings and the special-move codes, with GetSpecialType converting a code to its int
 * value.
 */
using UnityEngine;

public class Statics
{
    public enum AnimSpecials
    {
        run = 10,
        runToStop = 11,
        jump_idle =21,
        runJump = 22,
    }
    //Animator Parameters
    public static int horizontal = Animator.StringToHash("horizontal");
    /// <summary>
    /// Each hash is computed once when the class is first used, so Animator calls can take the int
    /// instead of hashing the name again.
    /// </summary>
    public static int vertical = Animator.StringToHash("vertical");

    public static int special = Animator.StringToHash("special");
    public static int specialType = Animator.StringToHash("specialType");
    public static int onLocomotion = Animator.StringToHash("onLocomotion");

    public static int jumpType = Animator.StringToHash("jumpType");
    public static int jump = Animator.StringToHash("jump") ;
    public static int onAir = Animator.StringToHash("onAir");

    public static int mirrorJump = Animator.StringToHash("mirrorJump");
    public static int scaling = Animator.StringToHash("scaling");
    public static int airTime = Animator.StringToHash("airTime");

    public static int attack = Animator.StringToHash("attack");
    public static int onCombat = Animator.StringToHash("onCombat");
    public static int isDead = Animator.StringToHash("isDead");
    /// <summary>
    /// The field name differs from the parameter it hashes, "TriggerReaction", so the animator must
    /// use that string.
    /// </summary>
    public static int hitReaction = Animator.StringToHash("TriggerReaction");

    /// <summary>
    /// Likewise this hashes "interact", not "interaction".
    /// </summary>
    public static int interaction = Animator.StringToHash("interact");
    public static int hasHammer = Animator.StringToHash("hasHammer");
    public static int footSteps = Animator.StringToHash("footSteps");

    //Inputs
    public static string Horizontal = "Horizontal";
    public static string Vertical = "Vertical";
    public static string Jump = "Jump";
    public static string attackInput = "Fire1";

    public static string interactInput = "Fire2";
    //TAGS
    public static string player = "Player";
    public static string enemy = "Enemy";


    //methods

    public static int GetSpecialType(AnimSpecials i)
    {
        // For example, AnimSpecials.runJump returns 22.
        return (int)i;
    }




}
