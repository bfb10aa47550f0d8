/*
 * Holds the three labels of one event history card and writes the given term, name and record text
 * into them.
 */
using UnityEngine;

public class ProfileEventCard : MonoBehaviour
{
    [SerializeField] private UILabel eventTermLabel;
    [SerializeField] private UILabel eventNameLabel;
    [SerializeField] private UILabel eventRecordLabel;

    public void SetInfo(string term, string name, string record)
    {
        eventTermLabel.text = term;
        eventNameLabel.text = name;
        eventRecordLabel.text = record;
    }
}
