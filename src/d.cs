/*
 * Declares an empty class d with no fields or methods.
 */
using UnityEngine;

class d {
}
