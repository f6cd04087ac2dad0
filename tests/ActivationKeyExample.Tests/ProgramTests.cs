using System;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void MainPrintsBase64OfWorkFactor5HashOfKeyForCurrentTimeStep()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        long step = (long)((DateTime.UtcNow - new DateTime(2019, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds / 120);
        Assembly.Load("ActivationKeyExample").EntryPoint.Invoke(null, new object[] { new string[0] });
        string hash = Encoding.UTF8.GetString(Convert.FromBase64String(output.ToString().Trim()));
        Assert.StartsWith("$2a$05$", hash);
        Assert.True(BCrypt.Net.BCrypt.Verify("CCAutomation91621ESKOWC" + step, hash)
            || BCrypt.Net.BCrypt.Verify("CCAutomation91621ESKOWC" + (step + 1), hash));
    }
}
