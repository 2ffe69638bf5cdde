/*
 * Adds no column settings for elev_resume_reason, leaving the default mapping.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevResumeReasonBuilder : NopEntityBuilder<elev_resume_reason>
{
	public override void MapEntity(CreateTableExpressionBuilder table)
	{

	}
}
