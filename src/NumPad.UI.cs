using UnityEngine;

public partial class NumPad
{
    // The input field receiving digits, and the one selected before it.
    private GameObject currenti;
    private GameObject lasti;
}
