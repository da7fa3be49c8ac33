<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="/staff">
		<UltraWebTree><Nodes><xsl:apply-templates select="team" /></Nodes></UltraWebTree>
	</xsl:template>
	<xsl:template match="team">
		<Node Text="{@name}"><Nodes><xsl:for-each select="person"><Node Text="{@name}" /></xsl:for-each></Nodes></Node>
	</xsl:template>
</xsl:stylesheet>
