/*
 * Declares an empty MVCBehavior subclass with no members of its own.
 */
using UnityEngine;

public class PrestageGoldDesc : MVCBehavior
{

}
