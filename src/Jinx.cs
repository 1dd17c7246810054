/*
 * Empty Unity component that attaches to GameObjects but adds no behaviour.
 */
using UnityEngine;

public class Jinx : MonoBehaviour
{
}
