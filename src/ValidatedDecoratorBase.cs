using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal abstract class ValidatedDecoratorBase : fkm
{
    protected ValidatedDecoratorBase(Context target, KeyMaterial operation)
    {
        if (target == null)
        {
            throw new ArgumentNullException("target");
        }
        if (operation == null)
        {
            throw new ArgumentNullException("operation");
        }
        // The operation must report support through afog, or construction fails before any field
        // is set.
        if (!operation.afog())
        {
            throw new ArgumentException("An operation manually disables this functionality (e.g a master-slave servicing for more than one concurrent inputs)", "operation");
        }
        this.source = target;
        this.target = operation;
    }

    protected readonly Context source;

    protected readonly KeyMaterial target;
}
