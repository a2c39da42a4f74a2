/*
 * Holds a Timeline playable's scene links: the public ExposedReference fields are stored with the
 * asset, and each private GameObject field receives the object one of them resolves to, with
 * _roles taking one entry per Role.
 */
using UnityEngine;

public partial class TimeLineControl
{
    public partial class Role
    {
        public ExposedReference<GameObject> role_object;
    }

    public ExposedReference<GameObject> timeline;
    public ExposedReference<GameObject> ftimeline;
    public ExposedReference<GameObject> movie;
    public ExposedReference<GameObject> monster;
    public ExposedReference<GameObject> continuePanel;
    public ExposedReference<GameObject> box;
    public ExposedReference<GameObject> other;

    // Resolved in OnGraphStart; _roles[i] is roles[i].role_object.
    private GameObject _timeline;
    private GameObject _ftimeline;
    private GameObject _movie;
    private GameObject _monster;
    private GameObject _continuePanel;
    private GameObject _box;
    private GameObject _other;
    private GameObject[] _roles;
}
