/*
 * Holds report, cancel and input references and adds no behaviour.
 */
using UnityEngine;

public class ReportDialog : Dialog
{
    public GameObject report;
    public GameObject cancel;

    public UIInput input;
}
