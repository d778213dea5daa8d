// Part of the stand-in servers: the gross/net calculation API. Simple stand-in rates, not real
// tax law; every figure follows from the posted parameters:
//   monthly gross: "brutto" (or, for a net income, "netto" / (1 - 18 % - 20 % of the rest));
//     a yearly amount (zeitraum 0) is divided by 14. "sachbezug" adds, "freibetrag" lowers the
//     taxable part.
//   employee, monthly: social insurance 18 %, wage tax 20 % of (gross - insurance - freibetrag
//     - pendlerpauschale), less 5 per child ("kinderanzahl"), pendlereuro and the family bonus,
//     never below 0.
//   employee, 13th and 14th salary: social insurance 17 %, wage tax 6 % of (gross - insurance).
//   employer: db 3.7 %, dz 0.4 %, kost 3 %, social insurance 21 %, pension plan 1.53 % when
//     "mvk" is set; dgabg is their sum.
//   year: 12 months plus both special payments.
//   commuter: pendlereuro = 2 per km a year / 12, pendlerpauschale = 30 per km / 12 when public
//     transport is unreasonable ("oeffizumutbar"), else 15 per km / 12; both 0 with no km,
//     pendlerpauschale 0 with its class 0 (none) in the request's "pendlerpauschale".
//     pendlereuro's frequency class 0 to 3 takes 1/3, 2/3 or all of it (classes 2 and 3).
//   family bonus: 125 a month per child under 18 and 41.68 per child from 18 (halved with
//     "teilung"), 20 a month more per child under 18 with "fb_childallowance"; its saving
//     ("ersparfabo") is what it takes off the wage tax. kinderbonus is 250 a year per child under 18.
using System.Text.Json.Nodes;

static class GrossNet
{
    public static JsonObject Calculate(JsonNode input)
    {
        double Number(JsonNode node) => node == null ? 0 : node.GetValueKind() == System.Text.Json.JsonValueKind.True ? 1 : node.GetValueKind() == System.Text.Json.JsonValueKind.False ? 0 : node.GetValue<double>();
        var yearly = Number(input["zeitraum"]) == 0;
        var isNet = input["netto"] != null;
        var amount = Number(isNet ? input["netto"] : input["brutto"]) / (yearly ? 14 : 1);
        var gross = isNet ? amount / (1 - 0.18 - 0.2 * 0.82) : amount;
        gross += Number(input["sachbezug"]);
        var freibetrag = Number(input["freibetrag"]);
        var kids = Number(input["kinderanzahl"]);
        var teilung = Number(input["teilung"]) != 0 ? 0.5 : 1;
        var bonusKids = input["fambonus_extra"];
        var under18 = Number(bonusKids?["kiunter18"]);
        var familyBonus = ((Number(input["fb_childallowance"]) != 0 ? 145 : 125) * under18 + 41.68 * Number(bonusKids?["kiab18"])) * teilung;
        var km = Number(input["pendlerinfo"]?["pendlerkm"]);
        var frequency = Number(input["pendlerinfo"]?["pendlereuro"]);
        var commuterEuro = 2 * km / 12 * Math.Min(1, (frequency + 1) / 3);
        var commuterAllowance = Number(input["pendlerinfo"]?["pendlerpauschale"]) == 0 ? 0 : (Number(input["pendlerinfo"]?["oeffizumutbar"]) != 0 ? 30 : 15) * km / 12;

        var sv = gross * 0.18;
        var taxBeforeBonus = Math.Max(0, 0.2 * (gross - sv - freibetrag - commuterAllowance) - 5 * kids - commuterEuro);
        var lst = Math.Max(0, taxBeforeBonus - familyBonus);
        var saving = taxBeforeBonus - lst;
        var monthly = Item("", gross, sv, lst, Number(input["mvk"]) != 0);
        var sz = Item("sz1", gross, gross * 0.17, 0.06 * (gross * 0.83), Number(input["mvk"]) != 0);
        var sz2 = Item("sz2", gross, gross * 0.17, 0.06 * (gross * 0.83), Number(input["mvk"]) != 0);
        var year = new JsonObject();
        foreach (var (key, value) in monthly)
        {
            year[key + "jahr"] = 12 * value.GetValue<double>() + 2 * sz[key + "sz1"].GetValue<double>();
        }
        return new JsonObject
        {
            ["brutto"] = Round(gross),
            ["normal"] = monthly,
            ["szbezug13"] = sz,
            ["szbezug14"] = sz2,
            ["jahrsum"] = year,
            ["pendlerpauschale"] = Round(commuterAllowance),
            ["pendlereuro"] = Round(commuterEuro),
            ["ersparfabo"] = Round(saving),
            ["ersparfabojahr"] = Round(12 * saving),
            ["kinderbonus"] = Round(250 * under18),
            ["steuerent2020monat"] = 0,
            ["steuerent2020"] = 0,
            ["sparnegativejahr"] = 0,
            ["sparsum"] = Round(saving),
            ["sparsumjahr"] = Round(12 * saving)
        };
    }

    static JsonObject Item(string suffix, double gross, double sv, double lst, bool pensionPlan)
    {
        var db = gross * 0.037; var dz = gross * 0.004; var kost = gross * 0.03; var svdg = gross * 0.21;
        var mvk = pensionPlan ? gross * 0.0153 : 0;
        return new JsonObject
        {
            ["sv" + suffix] = Round(sv), ["lst" + suffix] = Round(lst), ["netto" + suffix] = Round(gross - sv - lst),
            ["db" + suffix] = Round(db), ["dz" + suffix] = Round(dz), ["kost" + suffix] = Round(kost),
            ["svdg" + suffix] = Round(svdg), ["mvk" + suffix] = Round(mvk), ["dgabg" + suffix] = Round(db + dz + kost + svdg + mvk)
        };
    }

    static double Round(double value) => Math.Round(value, 2);
}
