/*
 * Shared base that fixes Type to Range and gives each instance its own Random.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Generators.Generic;

public abstract class RangeGenerator<T> : GenericGenerator<T>
{
    public override GeneratorType Type => GeneratorType.Range;

    protected readonly Random random = new();
}
