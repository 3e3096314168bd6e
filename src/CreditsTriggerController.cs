/*
 * Any collider entering this trigger enables the letter's Animator.
 */
using UnityEngine;

public class CreditsTriggerController : MonoBehaviour {

    [SerializeField]
    Animator letter;

    void OnTriggerEnter2D(Collider2D letterCollider)
    {
        letter.enabled=true;
    }

}
