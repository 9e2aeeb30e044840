/*
 * Delegate that supplies one localization parameter value.
 */
using System;

namespace Pelsara.Localizations
{
    /// <summary>
    /// Object here resolves to System.Object.
    /// </summary>
    public delegate Object LocalizationParameterDelegate();
}
