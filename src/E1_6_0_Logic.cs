/*
 * An empty public class with no fields, methods or behaviour.
 */
using UnityEngine;

public class E1_6_0_Logic
{
}
