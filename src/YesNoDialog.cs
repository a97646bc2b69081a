/*
 * A callback that takes a single bool parameter named yes.
 */
using UnityEngine;

public delegate void YesNoDialogFunction(bool yes);
