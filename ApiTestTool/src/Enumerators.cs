/*
 * Plain and flag enums for implicit-use kinds and targets, collection access, injected languages
 * and assertion conditions. Members of the flag enums combine with bitwise OR.
 */
using System;

namespace ApiTestTool
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default is 1|2|4 = 7, so it does not include InstantiatedNoFixedConstructorSignature
        /// (8).
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// WithMembers is 1|2 = 3.
        /// </summary>
        WithMembers = Itself | Members,
        WithInheritors = 4
    }

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// UpdatedContent is 2|4 = 6, so it also contains the ModifyExistingContent bit.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    public enum InjectedLanguage
    {
        CSS,
        HTML,
        JAVASCRIPT,
        JSON,
        XML,
    }

    public enum AssertionConditionType
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
