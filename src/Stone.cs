/*
 * Marks stone pickups; all behaviour comes from Collectable.
 */
using UnityEngine;

public class Stone : Collectable
{
}
