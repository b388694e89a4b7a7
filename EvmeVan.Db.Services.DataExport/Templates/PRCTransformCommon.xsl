<?xml version="1.0" encoding="utf-8"?>
<!--
  Common part of the export transformations PRCDBTransform*.xsl (input: DataContract XML of a ProcessResultQueryResult)
  and PRCEXPTransform*.xsl (input: DataContract XML of one ProcessResultBase). Every file that imports this one sets
  $part (what one line holds) and $dec (decimal separator); $currentLineOffset is set by DataExportService.

  One result line ($part 'Res', 'All', 'QSS'), fields separated by ';' (the QS-STAT layout read by QDASToolkit):
   0 line number, 1 PressResult|FurtherResult, 2 total quality, 3 quality tolerances, 4 quality observers, 5 time,
   6 control, 7 project, 8 axis, 9 data set, 10 curve id, 11 work integral, 12 F(smax), 13 Fmax, 14 smax, 15 s(Fmax),
   16 tolerance offset, 17 user name, 18 user role, 19-22 idents 1-4;
  'All' and 'QSS' go on with 12 fields a tolerance (type, id, logic, relevance, average value, intersection value,
  underflow, overflow, top, bottom, left, right), 10 fields an observer (type, id, name, quality, value, minimum,
  maximum, unit, has minimum, has maximum) - 'QSS' takes only press-operation related observers of a press result -
  and 'All' 5 fields a parameter (Parameter, id, name, value, unit). Every line ends with ';'.
  'Tol', 'Obs', 'Par': one line per tolerance / observer / parameter of each result, after line number and time.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:i="http://www.w3.org/2001/XMLSchema-instance"
    xmlns:r="http://schemas.datacontract.org/2004/07/EvmeVan.EntityModel.ProcessResult"
    xmlns:p="http://schemas.datacontract.org/2004/07/EvmeVan.EntityModel.ProcessPreset"
    xmlns:e="http://schemas.datacontract.org/2004/07/EvmeVan.EntityModel"
    xmlns:c="http://schemas.datacontract.org/2004/07/EvmeVan.EntityModel.Chronological">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:param name="currentLineOffset" select="0"/>
  <xsl:variable name="part" select="'Res'"/>
  <xsl:variable name="dec" select="','"/>
  <xsl:variable name="nl" select="'&#13;&#10;'"/>

  <xsl:template match="/">
    <xsl:if test="$currentLineOffset = 0 and $part != 'QSS'">
      <xsl:text>No;</xsl:text>
      <xsl:choose>
        <xsl:when test="$part = 'Tol'">Time;CurveId;Type;Id;Logic;Relevance;AverageValue;IntersectionValue;Underflow;Overflow;Top;Bottom;Left;Right;</xsl:when>
        <xsl:when test="$part = 'Obs'">Time;Type;Id;Name;Quality;Value;Minimum;Maximum;Unit;HasMinimum;HasMaximum;</xsl:when>
        <xsl:when test="$part = 'Par'">Time;Id;Name;Value;Unit;</xsl:when>
        <xsl:otherwise>Type;TotalQuality;QualityTolerances;QualityObservers;Time;Control;Project;Axis;DataSet;CurveId;WorkIntegral;F(smax);Fmax;smax;s(Fmax);ToleranceOffset;UserName;UserRole;Ident1;Ident2;Ident3;Ident4;</xsl:otherwise>
      </xsl:choose>
      <xsl:value-of select="$nl"/>
    </xsl:if>
    <xsl:for-each select="//r:ProcessResultBase">
      <xsl:variable name="no" select="$currentLineOffset + position()"/>
      <xsl:variable name="time" select="r:Timestamp/c:Value"/>
      <xsl:choose>
        <xsl:when test="$part = 'Tol'">
          <xsl:for-each select="r:SupervisionResult/r:ToleranceSupervisionResults/*">
            <xsl:value-of select="concat($no, ';', $time, ';', ../../../r:CurveFile/r:Id, ';')"/>
            <xsl:call-template name="tolerance"/>
            <xsl:value-of select="$nl"/>
          </xsl:for-each>
        </xsl:when>
        <xsl:when test="$part = 'Obs'">
          <xsl:for-each select="r:Observers/r:Observer">
            <xsl:value-of select="concat($no, ';', $time, ';')"/>
            <xsl:call-template name="observer"/>
            <xsl:value-of select="$nl"/>
          </xsl:for-each>
        </xsl:when>
        <xsl:when test="$part = 'Par'">
          <xsl:for-each select="r:RelatedParameters/p:Parameter | r:RelatedAxisIndependentParameters/p:Parameter">
            <xsl:value-of select="concat($no, ';', $time, ';')"/>
            <xsl:call-template name="parameter"/>
            <xsl:value-of select="$nl"/>
          </xsl:for-each>
        </xsl:when>
        <xsl:otherwise>
          <xsl:call-template name="result">
            <xsl:with-param name="no" select="$no"/>
          </xsl:call-template>
          <xsl:if test="$part != 'Res'">
            <xsl:for-each select="r:SupervisionResult/r:ToleranceSupervisionResults/*">
              <xsl:call-template name="tolerance"/>
            </xsl:for-each>
            <xsl:for-each select="r:Observers/r:Observer[$part = 'All' or not(../../r:SupervisionResult) or r:Definition/p:Type = 'PressOperationRelated']">
              <xsl:call-template name="observer"/>
            </xsl:for-each>
            <xsl:for-each select="(r:RelatedParameters/p:Parameter | r:RelatedAxisIndependentParameters/p:Parameter)[$part = 'All']">
              <xsl:text>Parameter;</xsl:text>
              <xsl:call-template name="parameter"/>
            </xsl:for-each>
          </xsl:if>
          <xsl:value-of select="$nl"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:for-each>
  </xsl:template>

  <xsl:template name="result">
    <xsl:param name="no"/>
    <xsl:variable name="s" select="r:SupervisionResult"/>
    <xsl:value-of select="$no"/>
    <xsl:text>;</xsl:text>
    <xsl:choose>
      <xsl:when test="r:SupervisionResult">PressResult;</xsl:when>
      <xsl:otherwise>FurtherResult;</xsl:otherwise>
    </xsl:choose>
    <xsl:value-of select="concat(r:TotalQuality, ';', $s/r:QualityResult, ';', r:SummarizedQualityObserver, ';', r:Timestamp/c:Value, ';')"/>
    <xsl:value-of select="concat((ancestor::c:PressControlResultHistory/c:PressControl/e:HostName | r:RelatedHostName)[1], ';')"/>
    <xsl:value-of select="concat(r:RelatedProjectName, ';', r:Axis/e:ZeroBasedNumber, ';', r:RelatedDatasetName, ';', r:CurveFile/r:Id, ';')"/>
    <xsl:for-each select="$s/r:WorkIntegral"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$s/r:ForceAtMaxStroke"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$s/r:MaxForce"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$s/r:MaxStroke"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$s/r:StrokeAtMaxForce"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$s/r:ToleranceOffset"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:if test="not($s)">;;;;;;</xsl:if>
    <xsl:value-of select="concat(r:PressControlProperties/e:LoggedInUserName, ';', r:PressControlProperties/e:LoggedInUserRole, ';')"/>
    <xsl:value-of select="concat(r:ProductInformation/r:Ident1, ';', r:ProductInformation/r:Ident2, ';', r:ProductInformation/r:Ident3, ';', r:ProductInformation/r:Ident4, ';')"/>
  </xsl:template>

  <xsl:template name="tolerance">
    <xsl:variable name="t" select="r:RelatedTolerance"/>
    <xsl:choose>
      <xsl:when test="r:AverageValue">ForceTolerance;</xsl:when>
      <xsl:otherwise>StrokeTolerance;</xsl:otherwise>
    </xsl:choose>
    <xsl:value-of select="concat($t/p:Id, ';', $t/p:Logic, ';', $t/p:Relevance, ';')"/>
    <xsl:for-each select="r:AverageValue"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:if test="not(r:AverageValue)">;</xsl:if>
    <xsl:for-each select="r:IntersectionValue"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:if test="not(r:IntersectionValue)">;</xsl:if>
    <xsl:value-of select="concat(r:Underflow, ';', r:Overflow, ';')"/>
    <xsl:for-each select="$t/p:Top"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$t/p:Bottom"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$t/p:Left"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="$t/p:Right"><xsl:call-template name="number"/></xsl:for-each>
  </xsl:template>

  <xsl:template name="observer">
    <xsl:variable name="d" select="r:Definition"/>
    <xsl:value-of select="concat($d/p:Type, ';', $d/p:Id, ';', $d/p:Name, ';', r:Value/r:QualityObserver, ';')"/>
    <xsl:for-each select="r:Value/r:Value"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="r:Value/r:MinimumValue"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:for-each select="r:Value/r:MaximumValue"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:value-of select="concat($d/p:DimensionUnit, ';', $d/p:HasMinimum, ';', $d/p:HasMaximum, ';')"/>
  </xsl:template>

  <xsl:template name="parameter">
    <xsl:value-of select="concat(p:Definition/p:Id, ';', p:Definition/p:Name, ';')"/>
    <xsl:for-each select="p:Value/p:Value"><xsl:call-template name="number"/></xsl:for-each>
    <xsl:value-of select="concat(p:Definition/p:DimensionUnit, ';')"/>
  </xsl:template>

  <!-- the current node's number with the decimal separator $dec, then ';' -->
  <xsl:template name="number">
    <xsl:value-of select="concat(translate(., '.', $dec), ';')"/>
  </xsl:template>
</xsl:stylesheet>
