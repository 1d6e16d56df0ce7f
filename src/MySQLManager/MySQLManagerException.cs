/*
 * Exception type for this library that adds no members of its own.
 */
using System;

namespace MySQLManager
{
    public class MySQLManagerException : Exception
    {
    }
}
