using RalveBex;
using RalveBex.Device;
using Xunit;

public class SystemCheckTimeCalculatorTests
{
    private static InstrumentStatus Status(float heatingGasTargetC, ControlStatus heatingGasStatus, float dlMonitorC)
    {
        return new InstrumentStatus
        {
            HeatingGasTemperature = new InstrumentStatus.Types.TemperatureStatus { TargetTemperatureC = heatingGasTargetC, Status = heatingGasStatus },
            DLTemperature = new InstrumentStatus.Types.TemperatureStatus { MonitorTemperatureC = dlMonitorC },
        };
    }

    // The estimate is the sum of the steps the condition selects.
    [Fact]
    public void Estimate_sums_the_selected_steps()
    {
        var condition = new SysChkCondition
        {
            IsConsumables = true,
            IsMsCheck = true,
            IsMassAxisMisalignment = true,
            AutoTuningExec = AutoTuningExecution.Always,
        };

        // tuning result 500 + consumables 500 + activate 2000 + wait stable 5 °C * 600 + injection 500 + 70000
        // + IF current 500 + MS check 70000 + tuning 60000 + MS check 70000 + stop injection 2000 + tuning result 500
        Assert.Equal(279500u, SystemCheckTimeCalculator.GetEstimatedTime(condition, Status(100f, ControlStatus.ControlSetting, 195f)));
    }

    // A heater that is not yet controlled at the target adds the 20-minute heat-up.
    [Fact]
    public void Heater_not_at_its_target_adds_the_heat_up_time()
    {
        var condition = new SysChkCondition { IsMsCheck = true, IsTemperatureController = true };

        // tuning result 500 + activate 2000 + heat-up to 450 °C + temperature check 500 + tuning result 500
        Assert.Equal(500u + 2000u + 20 * 60 * 1000u + 500u + 500u,
            SystemCheckTimeCalculator.GetEstimatedTime(condition, Status(100f, ControlStatus.ControlSetting, 200f)));
    }
}
