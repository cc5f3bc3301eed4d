/*
 * Enumerates two layout directions: horizontal as 1, vertical as 2.
 */
using UnityEngine;
using proto;
using conf;

public enum GComLayout
{
    HorizontalLayout = 1,
    verticalLayout = 2
}
