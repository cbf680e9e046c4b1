/*
 * Static methods wrapping the C# integer bitwise and shift operators.
 */
using UnityEngine;

public static class BitOperation
{
    public static int bor(int value1, int value2)
    {
        return value1 | value2;
    }

    public static int band(int value1, int value2)
    {
        return value1 & value2;
    }

    public static int bxor(int value1, int value2)
    {
        return value1 ^ value2;
    }

    public static int bnot(int value)
    {
        return ~value;
    }

    //左位移
    public static int bshl(int value, int num)
    {
        return value << num;
    }

    //右位移
    public static int bshr(int value, int num)
    {
        // This is an arithmetic shift, so negative values keep their sign: bshr(-8, 1) is -4.
        return value >> num;
    }

}
