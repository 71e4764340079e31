/*
 * Holds an inspector-set array of EnemyAttackOnScript components and has no behaviour of its own.
 */
using UnityEngine;
using ControlFreak2;

using ControlFreak2.Internal;
public class OnGround : MonoBehaviour {
    public EnemyAttackOnScript[] eas;
    
}
