/*
 * Mutable wrapper holding one string, null until value is set.
 */
using UnityEngine;
using UnityEngine.UI;

class StringValue
{
    public string value{ get; set; }
}
